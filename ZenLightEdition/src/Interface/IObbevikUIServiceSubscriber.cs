/*
 * Receives the notifications sent by the distributor's FireChanged and FireListChanged: Changed
 * for plain services and ListChanged for list services.
 */
using System;
using System.Runtime.InteropServices;

namespace IxbeRia.Interface
{
  /// <summary>
  /// Interface to the central data service distributor
  /// </summary>
  [ComVisible(true),
   Guid("90987BCD-1BF2-464e-A79C-98F3AC5D304B")]
  public interface IObbevikUIServiceSubscriber
  {
    void Changed();
    void ListChanged();
  }
}

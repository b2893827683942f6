/*
 * A COM-visible set of status flags that providers return through out parameters. Each member is a
 * separate bit, so they combine; for example, Valid | AutoConverted is 1 + 4 = 5. NotValid is no
 * flag at all, the status of a value that no provider has confirmed yet.
 */
using System;
using System.Runtime.InteropServices;

namespace IxbeRia.Interface
{
  /// <summary>
  /// Status flags returned by the data service providers
  /// </summary>
  [ComVisible(true),
   Flags,
   Guid("EB2E51DA-DB11-47f9-B2A6-CA50B3A2534F")]
  public enum ServiceStatus : int
  {
    NotValid = 0,
    Valid = 1,
    NotImplemented = 2,
    AutoConverted = 4,
    NotServiced = 8,
    Unchanged = 64
  }
}

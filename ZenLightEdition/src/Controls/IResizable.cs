/*
 * Defines a resize as a StartResize call, Resize calls taking a Point difference and a grip
 * position, and an EndResize call.
 */
using System.Windows;

namespace IxbeRia.Controls
{
  public interface IResizable
  {
    void StartResize();
    void Resize(Point Diff, GripButtonPosition pos);
    void EndResize();
  }
}

/*
 * Icon user control whose visual tree is loaded from a relative XAML resource in the constructor,
 * before the control is placed in a layout.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for OverlayVerticalRange.xaml
  /// </summary>
  public class OverlayVerticalRange : System.Windows.Controls.UserControl
  {
    public OverlayVerticalRange()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/overlay/overlayverticalrange.xaml", System.UriKind.Relative));
    }
  }
}

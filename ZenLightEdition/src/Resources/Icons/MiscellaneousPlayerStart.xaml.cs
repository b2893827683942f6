/*
 * Icon content control filled from its XAML resource at construction, so each instance builds its
 * own copy of the markup through the application loader.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MiscellaneousPlayerStart.xaml
  /// </summary>
  public class MiscellaneousPlayerStart : System.Windows.Controls.ContentControl
  {
    public MiscellaneousPlayerStart()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneousplayerstart.xaml", System.UriKind.Relative));
    }
  }
}

/*
 * Icon content control that loads its XAML markup in the constructor. The resource must be
 * present, or construction fails while loading it.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MiscellaneousWheelRotateY.xaml
  /// </summary>
  public class MiscellaneousWheelRotateY : System.Windows.Controls.ContentControl
  {
    public MiscellaneousWheelRotateY()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneouswheelrotatey.xaml", System.UriKind.Relative));
    }
  }
}

/*
 * Viewbox icon that loads its XAML drawing in the constructor. The Viewbox then scales that
 * drawing to fit whatever layout space it is given.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MicroscopeTransmittedLightFieldstop.xaml
  /// </summary>
  public class MicroscopeTransmittedLightFieldstop : System.Windows.Controls.Viewbox
  {
    public MicroscopeTransmittedLightFieldstop()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/microscope/microscopetransmittedlightfieldstop.xaml", System.UriKind.Relative));
    }
  }
}

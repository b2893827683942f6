/*
 * Icon content control that fills itself from its XAML resource at construction, so every new
 * instance carries its own copy of the drawing.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for PathofLightCameraAdapter.xaml
  /// </summary>
  public class PathofLightCameraAdapter : System.Windows.Controls.ContentControl
  {
    public PathofLightCameraAdapter()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/pathoflight/pathoflightcameraadapter.xaml", System.UriKind.Relative));
    }
  }
}

/*
 * Icon control whose XAML content is loaded into the instance by its constructor, so each new
 * instance builds its own copy of the markup.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for ToolheaderXYZScan.xaml
  /// </summary>
  public class ToolheaderXYZScan : System.Windows.Controls.ContentControl
  {
    public ToolheaderXYZScan()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/toolheader/toolheaderxyzscan.xaml", System.UriKind.Relative));
    }
  }
}

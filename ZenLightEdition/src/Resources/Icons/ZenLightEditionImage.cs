/*
 * Code-behind for three overlay tool icons: open polyline, ellipse and closed polyline. Each
 * constructor only calls InitializeComponent to load its XAML markup, and the classes add no state
 * or behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Overlay open Polyline thumbnail
  /// </summary>
  public partial class OverlayOpenPolyline : System.Windows.Controls.UserControl
  {
    public OverlayOpenPolyline()
    {
      InitializeComponent();
    }
  }
}

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Overlay Ellipse thumbnail
  /// </summary>
  public partial class OverlayEllipse : System.Windows.Controls.UserControl
  {
    public OverlayEllipse()
    {
      InitializeComponent();
    }
  }
}

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Overlay closed Polyline thumbnail
  /// </summary>
  public partial class OverlayClosedPolyline : System.Windows.Controls.UserControl
  {
    public OverlayClosedPolyline()
    {
      InitializeComponent();
    }
  }
}

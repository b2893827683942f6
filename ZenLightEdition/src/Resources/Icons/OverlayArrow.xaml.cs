/*
 * A user control that adds no behaviour of its own; its constructor only builds the visual content
 * defined in its markup.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for OverlayArrow.xaml
  /// </summary>
  public partial class OverlayArrow : System.Windows.Controls.UserControl
  {
    public OverlayArrow()
    {
      this.InitializeComponent();
    }
  }
}

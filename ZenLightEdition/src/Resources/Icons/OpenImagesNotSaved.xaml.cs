/*
 * A user control with no logic of its own; constructing it calls InitializeComponent to build the
 * element tree defined in its markup.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for OpenImagesNotSaved.xaml
  /// </summary>
  public partial class OpenImagesNotSaved : System.Windows.Controls.UserControl
  {
    public OpenImagesNotSaved()
    {
      this.InitializeComponent();
    }
  }
}

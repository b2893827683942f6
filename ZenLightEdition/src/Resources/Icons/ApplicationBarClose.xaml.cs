/*
 * A content control with no behaviour of its own; constructing it only builds its markup-defined
 * content through InitializeComponent.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for ApplicationBarClose.xaml
  /// </summary>
  public partial class ApplicationBarClose : System.Windows.Controls.ContentControl
  {
    public ApplicationBarClose()
    {
      this.InitializeComponent();
    }
  }
}

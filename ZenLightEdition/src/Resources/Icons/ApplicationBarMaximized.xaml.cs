/*
 * A content control that adds no logic or state; its constructor only calls InitializeComponent to
 * build the content described in its markup.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for ApplicationBarMaximized.xaml
  /// </summary>
  public partial class ApplicationBarMaximized : System.Windows.Controls.ContentControl
  {
    public ApplicationBarMaximized()
    {
      this.InitializeComponent();
    }
  }
}

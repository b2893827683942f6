/*
 * A user control whose code only builds its markup-defined visuals through InitializeComponent
 * when constructed, with no other behaviour or state.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for ListControlTopicDown.xaml
  /// </summary>
  public partial class ListControlTopicDown : System.Windows.Controls.UserControl
  {
    public ListControlTopicDown()
    {
      this.InitializeComponent();
    }
  }
}

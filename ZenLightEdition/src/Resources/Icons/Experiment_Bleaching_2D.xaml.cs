/*
 * A user control with no code beyond its constructor, which calls InitializeComponent to build the
 * visuals defined in its markup.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for Experiment_Bleaching_2D.xaml
  /// </summary>
  public partial class Experiment_Bleaching_2D : System.Windows.Controls.UserControl
  {
    public Experiment_Bleaching_2D()
    {
      this.InitializeComponent();
    }
  }
}

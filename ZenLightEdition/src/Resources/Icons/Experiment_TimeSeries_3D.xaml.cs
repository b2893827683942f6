/*
 * A user control that carries no logic or state; creating it only runs InitializeComponent to
 * build the visual tree described in its markup.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for Experiment_TimeSeries_3D.xaml
  /// </summary>
  public partial class Experiment_TimeSeries_3D : System.Windows.Controls.UserControl
  {
    public Experiment_TimeSeries_3D()
    {
      this.InitializeComponent();
    }
  }
}

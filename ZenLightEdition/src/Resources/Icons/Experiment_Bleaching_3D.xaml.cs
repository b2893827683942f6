/*
 * Code-behind for an icon user control; its constructor just loads the paired markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for Experiment_Bleaching_3D.xaml
    /// </summary>
	public partial class Experiment_Bleaching_3D : UserControl
	{
		public Experiment_Bleaching_3D()
		{
			this.InitializeComponent();
		}
	}
}

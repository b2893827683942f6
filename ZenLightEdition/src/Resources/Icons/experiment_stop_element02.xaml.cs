/*
 * Stop element for experiment diagrams as a UserControl, with all of its visuals declared in the
 * companion markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for Experiment_Stop_Element02.xaml
	/// </summary>
	public partial class Experiment_Stop_Element02 : UserControl
	{
		#region Constructor
		public Experiment_Stop_Element02()
		{
			InitializeComponent();
		}
		#endregion
	}
}

/*
 * Positions symbol for experiment diagrams as a UserControl. The code holds no state and only
 * loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for Experiment_Positions.xaml
	/// </summary>
	public partial class Experiment_Positions : UserControl
	{
		#region Constructor
		public Experiment_Positions()
		{
			InitializeComponent();
		}
		#endregion
	}
}

/*
 * Content control loading markup that names its root thisControl and adds nothing else, so it
 * displays only the Content its user supplies.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;
using IxbeRia.App;


namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousOuterZoom.xaml
	/// </summary>
	public partial class MiscellaneousOuterZoom : ContentControl
	{
		public MiscellaneousOuterZoom()
		{
			InitializeComponent();
		}
	}
}

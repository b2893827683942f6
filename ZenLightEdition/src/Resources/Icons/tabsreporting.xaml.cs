/*
 * Reporting tab icon packaged as a UserControl, with its visuals held entirely in the paired
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for TabsReporting.xaml
	/// </summary>
	public partial class TabsReporting : UserControl
	{
		#region Constructor
		public TabsReporting()
		{
			InitializeComponent();
		}
		#endregion
	}
}

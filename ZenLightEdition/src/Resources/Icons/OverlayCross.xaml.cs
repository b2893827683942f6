/*
 * Panel that loads its companion markup, where the root element is named thisControl so that
 * bindings inside the markup can address it by name.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.Controls;
using IxbeRia.App;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for OverlayCross.xaml
	/// </summary>
	public partial class OverlayCross : UserControl
	{
		public OverlayCross()
		{
			InitializeComponent();
		}
	}
}

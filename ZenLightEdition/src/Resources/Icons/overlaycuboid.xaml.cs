/*
 * Cuboid overlay icon hosted in a UserControl; the code does nothing beyond loading the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for OverlayCuboid.xaml
	/// </summary>
	public partial class OverlayCuboid : UserControl
	{
		#region Constructor
		public OverlayCuboid()
		{
			InitializeComponent();
		}
		#endregion
	}
}

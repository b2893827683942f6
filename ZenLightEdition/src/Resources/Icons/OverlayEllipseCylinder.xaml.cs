/*
 * Code-behind for an empty XAML user control; its constructor only loads the markup by calling
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for OverlayEllipseCylinder.xaml
	/// </summary>
	public partial class OverlayEllipseCylinder : UserControl
	{
		public OverlayEllipseCylinder()
		{
			this.InitializeComponent();
		}
	}
}

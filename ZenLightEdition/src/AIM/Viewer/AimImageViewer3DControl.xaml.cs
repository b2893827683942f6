/*
 * Code-behind for a user control whose constructor only loads its XAML; the markup declares no
 * child elements to display.
 */
namespace IxbeRia.AIM.Viewer
{
	using System.Windows.Controls;
	using System.Windows;

	/// <summary>
	/// Interaction logic for AimImageViewer3DControl.xaml
	/// </summary>
	/// <summary xml:lang="de">
	/// Interaktionslogik für AimImageViewer3DControl.xaml
	/// </summary>
	public partial class AimImageViewer3DControl : UserControl
	{
		public AimImageViewer3DControl()
		{
			InitializeComponent();
		}
	}
}

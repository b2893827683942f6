/*
 * Code-behind for a user control that only loads its XAML in the constructor; the markup contains
 * no child elements, so nothing is drawn.
 */
namespace IxbeRia.AIM.Viewer
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for AimImageViewerBlockPlayer.xaml
	/// </summary>
	/// <summary xml:lang="de">
	/// Interaktionslogik für AimImageViewerBlockPlayer.xaml
	/// </summary>
	public partial class AimImageViewerBlockPlayer : UserControl
	{
		public AimImageViewerBlockPlayer()
		{
			InitializeComponent();
		}
	}
}

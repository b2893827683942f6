/*
 * Code-behind for a user control that only runs InitializeComponent; its XAML holds no children,
 * so the control renders as an empty panel.
 */
namespace IxbeRia.AIM.Viewer
{
	using System.Windows.Controls;
	using System.Windows;

	/// <summary>
	/// Interaction logic for AimImageViewerBlock3dAppearance.xaml
	/// </summary>
	/// <summary xml:lang="de">
	/// Interaktionslogik für AimImageViewerBlock3dAppearance.xaml
	/// </summary>
	public partial class AimImageViewerBlock3dAppearance : UserControl
	{
		public AimImageViewerBlock3dAppearance()
		{
                InitializeComponent();
		}
	}
}

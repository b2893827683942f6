/*
 * Code-behind for a user control: the constructor only loads the XAML markup, and that markup
 * declares no child elements.
 */
namespace IxbeRia.AIM.Viewer
{
	using System.Windows.Controls;
	using System.Windows;

	/// <summary>
	/// Interaction logic for AimImageViewerBlockPseudo3d.xaml
	/// </summary>
	/// <summary xml:lang="de">
	/// Interaktionslogik für AimImageViewerBlockPseudo3d.xaml
	/// </summary>
	public partial class AimImageViewerBlockPseudo3d : UserControl
	{
		public AimImageViewerBlockPseudo3d()
		{
			InitializeComponent();
		}
	}
}

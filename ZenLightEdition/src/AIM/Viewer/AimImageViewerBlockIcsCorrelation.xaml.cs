/*
 * Code-behind for a user control whose constructor loads its markup through InitializeComponent;
 * the XAML declares no child content, so the panel stays empty.
 */
namespace IxbeRia.AIM.Viewer
{
	using System.Windows.Controls;
	using System.Windows;

	/// <summary>
	/// Interaction logic for AimImageViewerBlockIcsCorrelation.xaml
	/// </summary>
	/// <summary xml:lang="de">
	/// Interaktionslogik für AimImageViewerBlockIcsCorrelation.xaml
	/// </summary>
	public partial class AimImageViewerBlockIcsCorrelation : UserControl
	{
		public AimImageViewerBlockIcsCorrelation()
		{
			InitializeComponent();
		}
	}
}

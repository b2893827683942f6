/*
 * Code-behind for a XAML-defined viewer-block user control; its constructor only loads the markup
 * through InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
	/// <summary>
	/// Interaction logic for AimImageViewerBlockTopographyMeasurement.xaml
	/// </summary>
	public partial class AimImageViewerBlockTopographyMeasurement : System.Windows.Controls.UserControl
    {
        public AimImageViewerBlockTopographyMeasurement()
        {
            this.InitializeComponent();
        }
    }
}

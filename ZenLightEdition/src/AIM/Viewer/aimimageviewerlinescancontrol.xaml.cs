/*
 * Code-behind for a XAML-defined viewer user control; its constructor only loads the markup
 * through InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
	/// <summary>
	/// Interaction logic for AimImageViewerLineScanControl.xaml
	/// </summary>
	public partial class AimImageViewerLineScanControl : System.Windows.Controls.UserControl
    {
        public AimImageViewerLineScanControl()
        {
            this.InitializeComponent();
        }
    }
}

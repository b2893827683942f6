/*
 * Code-behind for a XAML-defined viewer-block user control; its constructor only loads the markup
 * through InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
	/// <summary>
	/// Interaction logic for AimImageViewerBlockParticleTracking.xaml
	/// </summary>
	public partial class AimImageViewerBlockParticleTracking : System.Windows.Controls.UserControl
    {
        public AimImageViewerBlockParticleTracking()
        {
            this.InitializeComponent();
        }
    }
}

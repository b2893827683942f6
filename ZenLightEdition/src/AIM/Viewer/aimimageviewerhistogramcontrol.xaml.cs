/*
 * Code-behind for a XAML-defined histogram viewer user control; its constructor only loads the
 * markup through InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Timers;

namespace IxbeRia.AIM.Viewer
{
	/// <summary>
	/// Interaction Logic for AimImageViewerHistogramControl.xaml
	/// </summary>
	public partial class AimImageViewerHistogramControl : System.Windows.Controls.UserControl
    {
        public AimImageViewerHistogramControl()
        {
            this.InitializeComponent();
        }
    }
}

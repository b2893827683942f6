/*
 * Code-behind for a XAML-defined file-browser user control; its constructor only loads the markup
 * through InitializeComponent, adding no logic.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace IxbeRia.AIM.Viewer
{
	/// <summary>
	/// Interaction logic for AimImageViewerFileBrowserForm.xaml
	/// </summary>
	public partial class AimImageViewerFileBrowserForm : System.Windows.Controls.UserControl
    {
        public AimImageViewerFileBrowserForm()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for a viewer settings panel; construction only loads the markup-defined content, and
 * there is no other logic.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlock3dSettings.xaml
    /// </summary>
    public partial class AimImageViewerBlock3dSettings : UserControl
    {
        public AimImageViewerBlock3dSettings()
        {
            this.InitializeComponent();
        }
    }
}

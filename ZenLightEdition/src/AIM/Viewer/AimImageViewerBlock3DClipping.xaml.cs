/*
 * Code-behind for a viewer clipping panel; the constructor only builds the markup-declared content
 * and adds no behavior.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlock3dClipping.xaml
    /// </summary>
    public partial class AimImageViewerBlock3dClipping : UserControl
    {
        public AimImageViewerBlock3dClipping()
        {
            this.InitializeComponent();
        }
    }
}

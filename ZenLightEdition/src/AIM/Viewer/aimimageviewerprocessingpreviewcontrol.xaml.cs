/*
 * Code-behind for a viewer preview control; the constructor only builds the layout defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerProcessingPreviewControl.xaml
    /// </summary>
    public partial class AimImageViewerProcessingPreviewControl : UserControl
    {
        public AimImageViewerProcessingPreviewControl()
        {
            InitializeComponent();
        }
    }
}

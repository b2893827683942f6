/*
 * Code-behind for an image viewer user control; its constructor loads the markup and adds no
 * logic.
 */
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerSplitXtControl.xaml
    /// </summary>
    public partial class AimImageViewerSplitXtControl : UserControl
    {
        public AimImageViewerSplitXtControl()
        {
            InitializeComponent();
        }
    }
}

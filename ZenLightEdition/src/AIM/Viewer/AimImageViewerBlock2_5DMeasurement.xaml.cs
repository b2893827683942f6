/*
 * Code-behind for an image viewer block user control; construction only loads its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlock2_5DMeasurement.xaml
    /// </summary>
    public partial class AimImageViewerBlock2_5DMeasurement : UserControl
    {
        public AimImageViewerBlock2_5DMeasurement()
        {
            InitializeComponent();
        }

    }
}

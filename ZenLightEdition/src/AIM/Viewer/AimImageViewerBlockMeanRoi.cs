/*
 * A user control whose only code builds its markup-defined element tree.
 */
namespace IxbeRia.AIM.Viewer
{
    using System.Windows.Controls;
    public partial class AimImageViewerBlockMeanRoi : UserControl
    {
        public AimImageViewerBlockMeanRoi()
        {
            InitializeComponent();
        }
    }
}

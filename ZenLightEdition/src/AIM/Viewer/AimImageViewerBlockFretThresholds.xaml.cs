/*
 * FRET thresholds viewer block whose constructor only builds the interface declared in its markup.
 */
namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerBlockFretThresholds
    {
        public AimImageViewerBlockFretThresholds()
        {
            InitializeComponent();
        }
    }
}

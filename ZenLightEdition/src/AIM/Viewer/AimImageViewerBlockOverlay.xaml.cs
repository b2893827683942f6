/*
 * Overlay viewer block whose constructor only builds the interface declared in its markup.
 */
namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerBlockOverlay
    {
        public AimImageViewerBlockOverlay()
        {
            InitializeComponent();
        }
    }
}

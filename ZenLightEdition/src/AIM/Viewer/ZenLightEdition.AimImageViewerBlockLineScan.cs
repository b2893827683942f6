/*
 * Line scan viewer block whose constructor only runs InitializeComponent to build its markup
 * layout.
 */
using System.Windows;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockLineScan.xaml
    /// </summary>
    public partial class AimImageViewerBlockLineScan
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AimImageViewerBlockLineScan()
        {
            this.InitializeComponent();
        }
    }
}

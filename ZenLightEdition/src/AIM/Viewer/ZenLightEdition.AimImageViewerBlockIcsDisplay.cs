/*
 * Viewer block for ICS display; the partial class adds nothing beyond a constructor that builds
 * the markup-defined user control.
 */
using System.Windows;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockIcsDisplay.xaml
    /// </summary>
    public partial class AimImageViewerBlockIcsDisplay
    {
        #region constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        public AimImageViewerBlockIcsDisplay()
        {
            this.InitializeComponent();
        }
        #endregion constructors
    }
}

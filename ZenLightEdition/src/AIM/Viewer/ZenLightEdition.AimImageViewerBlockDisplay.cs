/*
 * Display viewer block whose code-behind only builds the user control from its markup in the
 * constructor.
 */
using System.Windows;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockDisplay.xaml
    /// </summary>
    public partial class AimImageViewerBlockDisplay
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AimImageViewerBlockDisplay()
        {
            this.InitializeComponent();
        }
        #endregion constructors
    }
}

/*
 * Co-localization viewer block; the constructor runs InitializeComponent and the class defines no
 * further behavior of its own.
 */
using System.Windows;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockCoLocalization.xaml
    /// </summary>
    public partial class AimImageViewerBlockCoLocalization
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AimImageViewerBlockCoLocalization()
        {
            this.InitializeComponent();
        }

        #endregion constructors
    }
}

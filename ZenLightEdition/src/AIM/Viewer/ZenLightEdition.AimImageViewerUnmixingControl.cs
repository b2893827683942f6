/*
 * Unmixing viewer control whose code-behind only loads its markup-defined layout in the
 * constructor, adding no behavior beyond what the markup declares.
 */
namespace IxbeRia.AIM.Viewer
{
    using System.Windows;
    using System.Windows.Controls;
    using IxbeRia.AIM;

    /// <summary>
    /// Interaction logic for AimImageViewerUnmixingControl.xaml
    /// </summary>
    public partial class AimImageViewerUnmixingControl
    {
        #region constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public AimImageViewerUnmixingControl()
        {
            this.InitializeComponent();
        }

        #endregion constructors
    }
}

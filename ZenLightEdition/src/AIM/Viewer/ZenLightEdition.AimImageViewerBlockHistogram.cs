/*
 * Histogram viewer block; its constructor only runs InitializeComponent, so all structure comes
 * from the accompanying markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockHistogram.xaml
    /// </summary>
    public partial class AimImageViewerBlockHistogram
    {
        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AimImageViewerBlockHistogram()
        {
            this.InitializeComponent();
        }
        #endregion constructor
    }
}

/*
 * Code-behind for a user control; the constructor builds the element tree declared in the matching
 * markup through InitializeComponent and adds no behaviour of its own in this code.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// The gallery for selected viewer files within the viewer tool.
    /// </summary>
    public partial class AimImageViewerFileBrowserGallery : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AimImageViewerFileBrowserGallery"/> class.
        /// </summary>
        public AimImageViewerFileBrowserGallery()
        {
            this.InitializeComponent();
        }
    }
}

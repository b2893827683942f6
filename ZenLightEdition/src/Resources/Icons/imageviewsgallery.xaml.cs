/*
 * Gallery icon for image views, as a ContentControl. Its constructor loads markup that names the
 * control but defines no content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class ImageViewsGallery : System.Windows.Controls.ContentControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public ImageViewsGallery()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

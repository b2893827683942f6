/*
 * Code-behind for a gallery viewer control; the constructor only builds the layout defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerGalleryControl.xaml
    /// </summary>
    public partial class AimImageViewerGalleryControl : UserControl
    {
        public AimImageViewerGalleryControl()
        {
            InitializeComponent();
        }
    }
}

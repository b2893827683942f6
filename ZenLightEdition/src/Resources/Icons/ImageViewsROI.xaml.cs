/*
 * Icon content control that only loads its markup drawing when constructed.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class ImageViewsROI : ContentControl
    {
        public ImageViewsROI()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a XAML-defined content control; its constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ImageViewsHistogram.xaml
    /// </summary>
    public partial class ImageViewsHistogram : ContentControl
    {
        public ImageViewsHistogram()
        {
            this.InitializeComponent();
        }
    }

}

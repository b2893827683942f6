/*
 * A content control whose constructor only loads its markup, whose root is named so bindings
 * inside can refer to the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.ImageViewsUnmixing.xaml
    /// </summary>
    public partial class ImageViewsUnmixing : ContentControl, IComponentConnector
    {
        public ImageViewsUnmixing()
        {
            InitializeComponent();
        }
    }
}

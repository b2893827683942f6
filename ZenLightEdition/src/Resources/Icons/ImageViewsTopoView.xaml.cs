/*
 * A content control with no code of its own besides loading its XAML-defined content.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ImageViewsTopoView.xaml
    /// </summary>
    public partial class ImageViewsTopoView : System.Windows.Controls.ContentControl
    {
        public ImageViewsTopoView()
        {
            this.InitializeComponent();
        }
    }
}

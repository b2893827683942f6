/*
 * A content control with no logic, whose constructor fills its content from the paired XAML.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OpenImagesLambdaImage.xaml
    /// </summary>
    public partial class OpenImagesLambdaImage : System.Windows.Controls.ContentControl
    {
        public OpenImagesLambdaImage()
        {
            this.InitializeComponent();
        }
    }
}

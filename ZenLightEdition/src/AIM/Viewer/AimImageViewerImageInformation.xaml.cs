/*
 * Code-behind for an image information panel; the constructor only builds the markup-declared
 * content, and the class adds no logic.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerImageInformation.xaml
    /// </summary>
    public partial class AimImageViewerImageInformation : UserControl
    {
        public AimImageViewerImageInformation()
        {
            this.InitializeComponent();
        }
    }
}

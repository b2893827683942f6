/*
 * Code-behind for a viewer palette panel; the constructor only loads the markup-defined content
 * and nothing else.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerPal.xaml
    /// </summary>

    public partial class AimImageViewerPal : UserControl
    {
        public AimImageViewerPal()
        {
            this.InitializeComponent();
        }
    }
}

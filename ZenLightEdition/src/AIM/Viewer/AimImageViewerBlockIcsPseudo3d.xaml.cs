/*
 * Code-behind for a viewer panel; the constructor only builds the markup-declared content, and the
 * class adds no state or handlers.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockIcsPseudo3d.xaml
    /// </summary>
    public partial class AimImageViewerBlockIcsPseudo3d : UserControl
    {
        public AimImageViewerBlockIcsPseudo3d()
        {
            this.InitializeComponent();
        }
    }
}

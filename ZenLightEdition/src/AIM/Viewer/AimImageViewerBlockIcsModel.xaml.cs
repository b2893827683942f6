/*
 * Code-behind for a viewer block control; the constructor only builds the layout defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.AIM.Icons;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockIcsModel.xaml
    /// </summary>
    public partial class AimImageViewerBlockIcsModel : UserControl
    {
        public AimImageViewerBlockIcsModel()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a viewer block control; the constructor only builds the layout defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockProfile.xaml
    /// </summary>
    public partial class AimImageViewerBlockProfile : UserControl
    {
        public AimImageViewerBlockProfile()
        {
            InitializeComponent();
        }
    }
}

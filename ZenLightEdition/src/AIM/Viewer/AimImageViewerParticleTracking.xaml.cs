/*
 * Code-behind for a viewer control; the constructor only builds the layout defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerParticleTracking.xaml
    /// </summary>
    public partial class AimImageViewerParticleTracking : UserControl
    {
        public AimImageViewerParticleTracking()
        {
            InitializeComponent();
        }
    }
}

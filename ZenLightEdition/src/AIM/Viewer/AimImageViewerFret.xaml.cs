/*
 * Code-behind for a viewer control; the constructor only builds its markup layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerFret.xaml
    /// </summary>
    public partial class AimImageViewerFret : UserControl
    {
        public AimImageViewerFret()
        {
            InitializeComponent();
        }
    }
}

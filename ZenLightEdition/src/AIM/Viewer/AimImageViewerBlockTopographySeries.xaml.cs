/*
 * Code-behind for the topography series viewer panel; it only loads the layout defined in XAML and
 * holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockTopographySeries.xaml
    /// </summary>
    public partial class AimImageViewerBlockTopographySeries : UserControl
    {
        public AimImageViewerBlockTopographySeries()
        {
            InitializeComponent();
        }
    }
}

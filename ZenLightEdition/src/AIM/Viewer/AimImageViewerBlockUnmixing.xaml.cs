/*
 * The unmixing palette block; the constructor only loads the XAML, whose bindings do all the work.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockUnmixing.xaml
    /// </summary>
    public partial class AimImageViewerBlockUnmixing : UserControl
    {
        public AimImageViewerBlockUnmixing()
        {
            InitializeComponent();
        }
	}
}

/*
 * Loads the XAML of the bleach-recovery results block, whose values all come from disabled, bound
 * text boxes.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockFRAP.xaml
    /// </summary>
    public partial class AimImageViewerBlockFRAP : UserControl
    {
        public AimImageViewerBlockFRAP()
        {
            InitializeComponent();
        }
	}	
}

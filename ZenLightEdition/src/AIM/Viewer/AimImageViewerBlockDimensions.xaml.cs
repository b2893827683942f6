/*
 * Loads the XAML of the image dimensions block, whose rows bind to the templated parent's data
 * context.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockDimensions.xaml
    /// </summary>
    public partial class AimImageViewerBlockDimensions : UserControl
    {
        public AimImageViewerBlockDimensions()
        {
            InitializeComponent();
        }
    }
}

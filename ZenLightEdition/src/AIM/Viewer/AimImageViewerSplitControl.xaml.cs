/*
 * Code-behind for a split-view panel; construction only builds the markup-declared content, with
 * no handlers here.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerSplitControl.xaml
    /// </summary>
    public partial class AimImageViewerSplitControl : UserControl
    {
        public AimImageViewerSplitControl()
        {
            this.InitializeComponent();
        }
    }
}

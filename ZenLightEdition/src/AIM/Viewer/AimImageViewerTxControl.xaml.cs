/*
 * Code-behind for a viewer panel whose constructor only loads the markup-defined content; the
 * class holds no state.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerTxControl.xaml
    /// </summary>
    public partial class AimImageViewerTxControl : UserControl
    {
        public AimImageViewerTxControl()
        {
            this.InitializeComponent();
        }
    }
}

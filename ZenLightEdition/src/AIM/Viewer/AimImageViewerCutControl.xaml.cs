/*
 * Code-behind for the image viewer cut control; the constructor only loads its XAML layout, with
 * no further behaviour.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerCutControl.xaml
    /// </summary>
    public partial class AimImageViewerCutControl : UserControl
    {
        public AimImageViewerCutControl()
        {
            InitializeComponent();
        }
    }
}

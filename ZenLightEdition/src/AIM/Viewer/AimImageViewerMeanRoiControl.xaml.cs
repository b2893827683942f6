/*
 * A viewer panel defined entirely in its XAML; the constructor just loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerMeanRoiControl.xaml
    /// </summary>
    public partial class AimImageViewerMeanRoiControl : UserControl
    {
        public AimImageViewerMeanRoiControl()
        {
            InitializeComponent();
        }
    }
}

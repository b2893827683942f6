/*
 * Code-behind for an image viewer user control whose layout lives in its markup; the constructor
 * only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerLambdaCodedControl.xaml
    /// </summary>
    public partial class AimImageViewerLambdaCodedControl : UserControl
    {
        public AimImageViewerLambdaCodedControl()
        {
            InitializeComponent();
        }
    }
}

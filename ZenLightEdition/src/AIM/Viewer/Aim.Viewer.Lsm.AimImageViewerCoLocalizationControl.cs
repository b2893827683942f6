/*
 * WPF user control with no content of its own; construction only loads markup that declares no
 * children.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerCoLocalizationControl : UserControl
    {
        public AimImageViewerCoLocalizationControl()
        {
            this.InitializeComponent();
        }
    }
}

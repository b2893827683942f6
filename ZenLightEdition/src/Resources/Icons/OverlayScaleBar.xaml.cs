/*
 * Code-behind for an icon control with no behavior of its own; the constructor only loads the
 * visual content declared in markup.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayScaleBar.xaml
    /// </summary>

    public partial class OverlayScaleBar : UserControl
    {
        public OverlayScaleBar()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for an icon control; the constructor only loads the markup-defined visuals, and the
 * class adds no state or handlers.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayPrism.xaml
    /// </summary>

    public partial class OverlayPrism : UserControl
    {
        public OverlayPrism()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for an icon control; the constructor only builds the markup-defined visuals, and the
 * class adds no properties or handlers.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlaySelect.xaml
    /// </summary>

    public partial class OverlaySelect : UserControl
    {
        public OverlaySelect()
        {
            this.InitializeComponent();
        }
    }
}

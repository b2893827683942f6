/*
 * Code-behind for an icon control whose constructor only builds the markup-declared visuals; there
 * is no other logic.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    public partial class OverlayBezierCylinder : UserControl
    {
        public OverlayBezierCylinder()
        {
            this.InitializeComponent();
        }
    }
}

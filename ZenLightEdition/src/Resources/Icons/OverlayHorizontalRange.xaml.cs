/*
 * Icon user control whose constructor only loads the visuals declared in its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class OverlayHorizontalRange : UserControl
    {
        public OverlayHorizontalRange()
        {
            this.InitializeComponent();
        }
    }
}

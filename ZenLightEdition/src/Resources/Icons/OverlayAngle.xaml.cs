/*
 * Icon user control; the constructor builds its vector content from the markup and nothing more.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayAngle.xaml
    /// </summary>
    public partial class OverlayAngle : UserControl
    {
        public OverlayAngle()
        {
            InitializeComponent();
        }
    }
}

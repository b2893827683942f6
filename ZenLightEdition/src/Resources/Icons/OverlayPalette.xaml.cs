/*
 * Icon user control with no logic beyond loading its markup in the constructor.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayPalette.xaml
    /// </summary>
    public partial class OverlayPalette : UserControl
    {
        public OverlayPalette()
        {
            InitializeComponent();

        }
    }
}

/*
 * Icon user control; construction just calls InitializeComponent to build the markup-defined
 * drawing.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightChannel.xaml
    /// </summary>
    public partial class PathofLightChannel : UserControl
    {
        public PathofLightChannel()
        {
            this.InitializeComponent();
        }
    }
}

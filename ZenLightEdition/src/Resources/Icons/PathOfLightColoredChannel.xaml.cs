/*
 * Code-behind for an icon control with no state or logic; construction only loads the content
 * declared in the matching markup through InitializeComponent.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathOfLightColoredChannel.xaml
    /// </summary>

    public partial class PathOfLightColoredChannel : UserControl
    {
        public PathOfLightColoredChannel()
        {
            this.InitializeComponent();
        }
    }
}

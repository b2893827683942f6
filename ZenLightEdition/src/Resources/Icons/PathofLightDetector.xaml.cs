/*
 * Code-behind for an icon control that holds no state or logic; its constructor only builds the
 * visual tree declared in the matching markup.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightDetector.xaml
    /// </summary>

    public partial class PathofLightDetector : UserControl
    {
        public PathofLightDetector()
        {
            this.InitializeComponent();
        }
    }
}

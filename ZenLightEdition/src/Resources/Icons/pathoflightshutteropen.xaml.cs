/*
 * Code-behind for the open-shutter light-path icon, a UserControl with no logic beyond loading its
 * markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightShutterOpen.xaml
    /// </summary>
    public partial class PathofLightShutterOpen : UserControl
    {
        /// <summary>
        /// called to initialize a new instance of the PathofLightShutterOpen class
        /// </summary>
        public PathofLightShutterOpen()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

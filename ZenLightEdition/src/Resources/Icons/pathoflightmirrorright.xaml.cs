/*
 * Code-behind for the right-mirror light-path icon, a UserControl with no logic beyond loading its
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
    /// Interaction logic for PathofLightMirrorRight.xaml
    /// </summary>
    public partial class PathofLightMirrorRight : UserControl
    {
        /// <summary>
        /// called to initialize a new instance of the PathofLightMirrorRight class
        /// </summary>
        public PathofLightMirrorRight()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

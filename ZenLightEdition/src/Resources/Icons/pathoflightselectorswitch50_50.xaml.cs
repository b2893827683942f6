/*
 * Code-behind for the 50_50 selector-switch light-path icon, a ContentControl with no logic beyond
 * loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightSelectorSwitch50_50.xaml
    /// </summary>
    public partial class PathofLightSelectorSwitch50_50 : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the PathofLightSelectorSwitch50_50 class
        /// </summary>
        public PathofLightSelectorSwitch50_50()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

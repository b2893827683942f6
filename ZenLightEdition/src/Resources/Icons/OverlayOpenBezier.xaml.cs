/*
 * Code-behind for the open Bézier overlay icon, a UserControl with no logic beyond loading its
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
    /// Interaction logic for OverlayOpenBezier.xaml
    /// </summary>
    public partial class OverlayOpenBezier : UserControl
    {
        /// <summary>
        /// called to initialize a new instance of the OverlayOpenBezier class
        /// </summary>
        public OverlayOpenBezier()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the line overlay icon, a UserControl with no logic beyond loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayLine.xaml
    /// </summary>
    public partial class OverlayLine : UserControl
    {
        /// <summary>
        /// called to initialize a new instance of the OverlayLine class
        /// </summary>
        public OverlayLine()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

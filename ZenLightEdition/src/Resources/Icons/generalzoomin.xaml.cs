/*
 * Code-behind for the zoom-in icon, a UserControl with no logic beyond loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralZoomIn.xaml
    /// </summary>
    public partial class GeneralZoomIn : UserControl
    {
        /// <summary>
        /// called to initialize a new instance of the GeneralZoomIn class
        /// </summary>
        public GeneralZoomIn()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

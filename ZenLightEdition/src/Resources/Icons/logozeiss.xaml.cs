/*
 * Code-behind for the logo icon, a ContentControl with no logic beyond loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for LogoZenlelio.xaml
    /// </summary>
    public partial class LogoZenlelio : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the LogoZenlelio class
        /// </summary>
        public LogoZenlelio()
        {
            // Builds the logo's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

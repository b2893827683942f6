/*
 * Code-behind for the maximize-to-two-screens window-button icon, a ContentControl that only loads
 * its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ApplicationBarMaximizeTo2Screens.xaml
    /// </summary>
    public partial class ApplicationBarMaximizeTo2Screens : ContentControl
    {
        public ApplicationBarMaximizeTo2Screens()
        {
            // Builds the icon's visual tree from the markup.
            InitializeComponent();
        }
    }

}

/*
 * Code-behind for the minimize window-button icon, a ContentControl that only loads its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ApplicationBarMinimize.xaml
    /// </summary>
    public partial class ApplicationBarMinimize : ContentControl
    {
        public ApplicationBarMinimize()
        {
            // Builds the icon's visual tree from the markup.
            InitializeComponent();
        }
    }

}

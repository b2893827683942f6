/*
 * Code-behind for the open-archive icon, a ContentControl with no logic beyond loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OpenImagesArchive.xaml
    /// </summary>
    public partial class OpenImagesArchive : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the OpenImagesArchive class
        /// </summary>
        public OpenImagesArchive()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

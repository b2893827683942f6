/*
 * Code-behind for the open-image icon, a ContentControl with no logic beyond loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OpenImagesImage.xaml
    /// </summary>
    public partial class OpenImagesImage : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the OpenImagesImage class
        /// </summary>
        public OpenImagesImage()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

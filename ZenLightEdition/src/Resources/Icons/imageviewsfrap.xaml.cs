/*
 * Code-behind for the FRAP image-view icon, a ContentControl with no logic beyond loading its
 * markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;
using System.Windows;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ImageViewsFRAP.xaml
    /// </summary>
    public partial class ImageViewsFRAP : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the ImageViewsFRAP class
        /// </summary>
        public ImageViewsFRAP()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

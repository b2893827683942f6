/*
 * Code-behind for the file-options icon, a ContentControl with no logic beyond loading its markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows.Controls;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralFileOptions.xaml
    /// </summary>
    public partial class GeneralFileOptions : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the GeneralFileOptions class
        /// </summary>
        public GeneralFileOptions()
        {
            // Builds the icon's visual tree from the markup; the class adds no state.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the rotate-image-stack icon, a ContentControl whose only work is loading its
 * markup.
 */
#region Using Directives

#region using directives .NET

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

#endregion

#endregion

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousRotateImageStack.xaml
    /// </summary>
    public partial class MiscellaneousRotateImageStack : ContentControl
    {
        /// <summary>
        /// called to initialize a new instance of the MiscellaneousRotateImageStack class
        /// </summary>
        public MiscellaneousRotateImageStack()
        {
            // Builds the icon's visual tree from the markup; the class defines no properties,
            // handlers or state of its own.
            InitializeComponent();
        }
    }
}

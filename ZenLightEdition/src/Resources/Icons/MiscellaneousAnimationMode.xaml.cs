/*
 * Icon code-behind deriving from ContentControl; its constructor only loads the markup-defined
 * visuals and the class holds no state.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousAnimationMode.xaml
    /// </summary>

    public partial class MiscellaneousAnimationMode : ContentControl
    {
        public MiscellaneousAnimationMode()
        {
            this.InitializeComponent();
        }
    }
}

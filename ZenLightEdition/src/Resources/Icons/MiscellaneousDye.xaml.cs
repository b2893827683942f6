/*
 * Icon code-behind based on ContentControl; the constructor only builds the markup-declared
 * visuals, with no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousDye.xaml
    /// </summary>

    public partial class MiscellaneousDye : ContentControl
    {
        public MiscellaneousDye()
        {
            this.InitializeComponent();
        }
    }
}

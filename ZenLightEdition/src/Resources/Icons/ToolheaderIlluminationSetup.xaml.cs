/*
 * Icon user control whose code-behind holds only the constructor, which loads the vector drawing
 * from markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderIlluminationSetup.xaml
    /// </summary>
    public partial class ToolheaderIlluminationSetup : UserControl
    {
        public ToolheaderIlluminationSetup()
        {
            InitializeComponent();
        }
    }
}

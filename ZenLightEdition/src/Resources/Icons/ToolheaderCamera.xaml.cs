/*
 * Icon user control; the constructor loads the drawing declared in markup and adds nothing else.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderCamera.xaml
    /// </summary>
    public partial class ToolheaderCamera : UserControl
    {
        public ToolheaderCamera()
        {
            InitializeComponent();
        }
    }
}

/*
 * User control icon with no code of its own beyond loading its markup in the constructor.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderAcquisitionMode.xaml
    /// </summary>
    public partial class ToolheaderAcquisitionMode : UserControl
    {
        public ToolheaderAcquisitionMode()
        {
            InitializeComponent();
        }
    }
}

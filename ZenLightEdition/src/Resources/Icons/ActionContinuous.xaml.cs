/*
 * Code-behind for an icon user control; construction loads its markup and does nothing else.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ActionContinuous.xaml
    /// </summary>
    public partial class ActionContinuous : UserControl
    {
        public ActionContinuous()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Icon user control whose constructor loads markup that only names its root thisControl.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class ActionLive : UserControl
    {
        public ActionLive()
        {
            this.InitializeComponent();
        }
    }
}

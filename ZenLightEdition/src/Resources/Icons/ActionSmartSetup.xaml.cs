/*
 * A user control that holds no state and only loads its XAML when constructed.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ActionSmartSetup.xaml
    /// </summary>
    public partial class ActionSmartSetup : System.Windows.Controls.UserControl
    {
        public ActionSmartSetup()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * A user control with no logic, where construction loads its XAML markup into the control.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for Reset.xaml
    /// </summary>
    public partial class Reset : System.Windows.Controls.UserControl
    {
        public Reset()
        {
            this.InitializeComponent();
        }
    }
}

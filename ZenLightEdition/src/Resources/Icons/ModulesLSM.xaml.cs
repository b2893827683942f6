/*
 * A content control whose only work is loading its XAML-defined content when it is created.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ModulesLSM.xaml
    /// </summary>
    public partial class ModulesLSM : System.Windows.Controls.ContentControl
    {
        public ModulesLSM()
        {
            this.InitializeComponent();
        }
    }
}

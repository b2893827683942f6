/*
 * A content control that does nothing beyond loading its markup-defined content on construction.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousBack.xaml
    /// </summary>
    public partial class MiscellaneousBack : System.Windows.Controls.ContentControl
    {
        public MiscellaneousBack()
        {
            // Any content appears only after this call.
            this.InitializeComponent();
        }
    }
}

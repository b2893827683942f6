/*
 * A content control whose XAML supplies its content, so construction only loads that markup.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OpenImagesTable.xaml
    /// </summary>
    public partial class OpenImagesTable : System.Windows.Controls.ContentControl
    {
        public OpenImagesTable()
        {
            this.InitializeComponent();
        }
    }
}

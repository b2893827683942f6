/*
 * A content control with no state or logic, where each new instance loads its XAML markup.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousZoomVertical.xaml
    /// </summary>
    public partial class MiscellaneousZoomVertical : System.Windows.Controls.ContentControl
    {
        public MiscellaneousZoomVertical()
        {
            this.InitializeComponent();
        }
    }
}

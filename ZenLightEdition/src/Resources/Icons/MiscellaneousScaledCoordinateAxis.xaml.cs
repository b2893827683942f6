/*
 * A content control with no logic, whose constructor loads the XAML that defines what it displays.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousScaledCoordinateAxis.xaml
    /// </summary>
    public partial class MiscellaneousScaledCoordinateAxis : System.Windows.Controls.ContentControl
    {
        public MiscellaneousScaledCoordinateAxis()
        {
            this.InitializeComponent();
        }
    }
}

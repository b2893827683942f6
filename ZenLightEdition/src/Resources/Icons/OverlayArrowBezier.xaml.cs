/*
 * A user control with no logic beyond loading its XAML-defined drawing when it is constructed.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayArrowBezier.xaml
    /// </summary>
    public partial class OverlayArrowBezier : System.Windows.Controls.UserControl
    {
        public OverlayArrowBezier()
        {
            this.InitializeComponent();
        }
    }
}

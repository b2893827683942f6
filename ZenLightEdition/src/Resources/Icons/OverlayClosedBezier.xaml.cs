/*
 * A user control whose only behaviour is building its content from its paired XAML markup.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayClosedBezier.xaml
    /// </summary>
    public partial class OverlayClosedBezier : System.Windows.Controls.UserControl
    {
        public OverlayClosedBezier()
        {
            // Without this call the control shows nothing.
            this.InitializeComponent();
        }
    }
}

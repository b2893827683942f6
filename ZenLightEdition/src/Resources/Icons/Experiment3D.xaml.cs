/*
 * A user control whose only behaviour is building its visual tree from its XAML.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for Experiment3D.xaml
    /// </summary>
    public partial class Experiment3D : System.Windows.Controls.UserControl
    {
        public Experiment3D()
        {
            this.InitializeComponent();
        }
    }
}

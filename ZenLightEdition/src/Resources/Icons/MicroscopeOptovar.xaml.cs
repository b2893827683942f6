/*
 * A Viewbox, so the single child loaded from its XAML is scaled to fit the space it is given.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MicroscopeOptovar.xaml
    /// </summary>
    public partial class MicroscopeOptovar : System.Windows.Controls.Viewbox
    {
        public MicroscopeOptovar()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for an error icon control; the constructor only loads its XAML markup.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralSystemError.xaml
    /// </summary>
    public partial class GeneralSystemError
    {
        public GeneralSystemError()
        {
            InitializeComponent();
        }        
    }
}

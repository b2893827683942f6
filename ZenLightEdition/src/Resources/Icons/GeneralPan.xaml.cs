/*
 * Code-behind for a pan icon control whose constructor just loads its markup.
 */
namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralPan.xaml
    /// </summary>
    public partial class GeneralPan
    {
        public GeneralPan()
        {
            InitializeComponent();
        }        
    }
}

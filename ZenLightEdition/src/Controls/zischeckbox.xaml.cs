/*
 * Code-behind for the styled check box, loading its XAML in the constructor.
 */
namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for zischeckbox.xaml
    /// </summary>
    public partial class ObbevikCheckBox
    {
        public ObbevikCheckBox()
        {
            InitializeComponent();
        }
    }
}

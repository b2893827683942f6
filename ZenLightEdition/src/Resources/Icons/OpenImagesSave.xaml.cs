/*
 * Icon user control whose code-behind only loads the markup drawing on construction.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OpenImagesSave.xaml
    /// </summary>
    public partial class OpenImagesSave : UserControl
    {
        public OpenImagesSave()
        {
            InitializeComponent();

        }
    }
}

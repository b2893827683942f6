/*
 * Code-behind for the styled scroll bar; its constructor only loads the associated XAML markup.
 */
using System.Windows.Controls.Primitives;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for zisscrollbar.xaml
    /// </summary>
    public partial class ObbevikScrollBar
    {
        public ObbevikScrollBar()
        {
            InitializeComponent();
        }
    }
}

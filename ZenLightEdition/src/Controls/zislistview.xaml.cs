/*
 * Code-behind for the styled list view; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for zislistview.xaml
    /// </summary>
    public partial class ObbevikListView
    {
        public ObbevikListView()
        {
            InitializeComponent(); 
        }
    }
}

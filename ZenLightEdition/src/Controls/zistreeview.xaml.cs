/*
 * TreeView subclass whose look comes from its XAML; the constructor only calls InitializeComponent
 * to load it.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.BusinessObjects;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikTreeView.xaml
    /// </summary>
    public partial class ObbevikTreeView : TreeView
    {
        public ObbevikTreeView()
        {
            InitializeComponent();
        }
    }
}

/*
 * A content control whose constructor only loads its markup; it adds no properties beyond the
 * standard ContentControl ones.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.ModulesFCS.xaml
    /// </summary>
    public partial class ModulesFCS : ContentControl, IComponentConnector
    {
        public ModulesFCS()
        {
            InitializeComponent();
        }
    }
}

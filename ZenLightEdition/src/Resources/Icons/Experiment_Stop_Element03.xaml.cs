/*
 * A user control whose constructor only loads its markup; the named root lets bindings in that
 * markup reach the control itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.Experiment_Stop_Element03.xaml
    /// </summary>
    public partial class Experiment_Stop_Element03 : UserControl, IComponentConnector
    {
        public Experiment_Stop_Element03()
        {
            InitializeComponent();
        }
    }
}

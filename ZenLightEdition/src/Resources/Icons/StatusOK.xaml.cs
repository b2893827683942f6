/*
 * A Viewbox that loads its markup in the constructor, so its content scales to fit the space it is
 * given.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.StatusOK.xaml
    /// </summary>
    public partial class StatusOK : Viewbox, IComponentConnector
    {
        public StatusOK()
        {
            InitializeComponent();
        }
    }
}

/*
 * A Viewbox that only loads its markup, so its drawn content scales to whatever size layout gives
 * it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.Next.xaml
    /// </summary>
    public partial class Next : Viewbox, IComponentConnector
    {
        public Next()
        {
            InitializeComponent();
        }
    }
}

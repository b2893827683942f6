/*
 * A user control with no logic of its own; the constructor only loads its markup, which defines
 * everything it shows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.OverlayText.xaml
    /// </summary>
    public partial class OverlayText : UserControl, IComponentConnector
    {
        public OverlayText()
        {
            InitializeComponent();
        }
    }
}

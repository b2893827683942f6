/*
 * Code-behind for an icon control whose constructor only builds the markup-defined visuals; the
 * class adds nothing else.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for Experiment2D.xaml
    /// </summary>

    public partial class Experiment2D : UserControl
    {
        public Experiment2D()
        {
            this.InitializeComponent();
        }
    }
}

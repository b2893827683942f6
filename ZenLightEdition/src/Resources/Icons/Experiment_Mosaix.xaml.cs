/*
 * Code-behind for an icon control; the constructor only loads the visuals declared in markup, with
 * no state or handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for Experiment_Mosaix.xaml
    /// </summary>

    public partial class Experiment_Mosaix : UserControl
    {
        public Experiment_Mosaix()
        {
            this.InitializeComponent();
        }
    }
}

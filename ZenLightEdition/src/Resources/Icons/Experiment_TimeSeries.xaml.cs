/*
 * Code-behind for a XAML-defined user control; the constructor only loads its markup through
 * InitializeComponent, nothing more.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for Experiment_TimeSeries.xaml
    /// </summary>
    public partial class Experiment_TimeSeries : UserControl
    {
        public Experiment_TimeSeries()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for a correlation view control with no logic of its own; the constructor only loads
 * its markup layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimFcsCorrelationViewControl.xaml
    /// </summary>
    public partial class AimFcsCorrelationViewControl : UserControl
    {
        public AimFcsCorrelationViewControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * User control defined entirely in its XAML; the code-behind only calls InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimFcsCorrelationViewOptionControl.xaml
    /// </summary>
    public partial class AimFcsCorrelationViewOptionControl : UserControl
    {
        public AimFcsCorrelationViewOptionControl()
        {
            InitializeComponent();
        }
    }
}

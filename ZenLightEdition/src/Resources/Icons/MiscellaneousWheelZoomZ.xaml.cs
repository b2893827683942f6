/*
 * Icon code-behind deriving from ContentControl; the constructor only loads the markup-defined
 * visuals and adds no other behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousWheelZoomZ.xaml
    /// </summary>

    public partial class MiscellaneousWheelZoomZ : ContentControl
    {
        public MiscellaneousWheelZoomZ()
        {
            this.InitializeComponent();
        }
    }
}

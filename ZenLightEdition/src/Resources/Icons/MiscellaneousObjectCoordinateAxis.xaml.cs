/*
 * Icon code-behind deriving from ContentControl rather than UserControl; construction only loads
 * the visuals declared in markup, and the class adds no state.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousObjectCoordinateAxis.xaml
    /// </summary>

    public partial class MiscellaneousObjectCoordinateAxis : ContentControl
    {
        public MiscellaneousObjectCoordinateAxis()
        {
            this.InitializeComponent();
        }
    }
}

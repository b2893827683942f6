/*
 * Code-behind for a user control whose only code is the constructor, which loads the
 * markup-defined element tree through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel.Composition;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimImagingConfgurationControl.xaml
    /// </summary>
    public partial class AimImagingConfgurationControl : UserControl
    {
        public AimImagingConfgurationControl()
        {
            this.InitializeComponent();
        }
    }
}

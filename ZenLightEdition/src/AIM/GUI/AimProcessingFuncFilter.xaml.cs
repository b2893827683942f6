/*
 * Code-behind for the AimProcessingFuncFilter panel; its constructor only loads the panel's empty
 * markup through InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncFilter.xaml
    /// </summary>
    public partial class AimProcessingFuncFilter : UserControl
    {
        public AimProcessingFuncFilter()
        {
            this.InitializeComponent();
        }
    }
}

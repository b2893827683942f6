/*
 * Code-behind for the AimProcessingFuncIcsAverage panel; its constructor only loads the panel's
 * empty markup through InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncIcsAverage.xaml
    /// </summary>
    public partial class AimProcessingFuncIcsAverage : UserControl
    {
        public AimProcessingFuncIcsAverage()
        {
            this.InitializeComponent();
        }
    }
}

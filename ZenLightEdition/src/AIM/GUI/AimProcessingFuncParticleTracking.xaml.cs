/*
 * Code-behind for the AimProcessingFuncParticleTracking panel, whose markup declares no content;
 * its constructor only loads that markup through InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncParticleTracking.xaml
    /// </summary>
    public partial class AimProcessingFuncParticleTracking : UserControl
    {
        public AimProcessingFuncParticleTracking()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * A shading correction processing panel defined in XAML; the constructor only loads that markup,
 * adding no behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncShadingCorrection.xaml
    /// </summary>
    public partial class AimProcessingFuncShadingCorrection : UserControl
    {
        #region construction
        public AimProcessingFuncShadingCorrection()
        {
            InitializeComponent();
        }
        #endregion
    }
}

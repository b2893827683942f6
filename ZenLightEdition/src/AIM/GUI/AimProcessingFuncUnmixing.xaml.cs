/*
 * An unmixing processing panel defined in XAML; the constructor only loads that markup and adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncUnmixing.xaml
    /// </summary>
    public partial class AimProcessingFuncUnmixing : UserControl
    {
        #region construction
        public AimProcessingFuncUnmixing()
        {
            InitializeComponent();
        }
        #endregion
    }
}

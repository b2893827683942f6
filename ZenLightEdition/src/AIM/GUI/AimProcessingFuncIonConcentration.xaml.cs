/*
 * Code-behind for a processing panel; the constructor only builds the layout defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncIonConcentration.xaml
    /// </summary>
    public partial class AimProcessingFuncIonConcentration : UserControl
    {
        public AimProcessingFuncIonConcentration()
        {
            InitializeComponent();
        }
    }
}

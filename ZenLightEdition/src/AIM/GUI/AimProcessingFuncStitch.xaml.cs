/*
 * Stitching processing user control whose content is defined entirely in its XAML; the code-behind
 * only loads it.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncStitch.xaml
    /// </summary>
    public partial class AimProcessingFuncStitch : UserControl
    {
        public AimProcessingFuncStitch()
        {
            InitializeComponent();
        }
    }
}

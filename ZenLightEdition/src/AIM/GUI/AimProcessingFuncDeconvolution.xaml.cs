/*
 * Code-behind for the deconvolution processing panel; its constructor only loads the XAML markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using IxbeRia.Controls.Util;

namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingFuncDeconvolution : UserControl
    {
        public AimProcessingFuncDeconvolution()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}

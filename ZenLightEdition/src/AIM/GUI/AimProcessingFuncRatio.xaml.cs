/*
 * Code-behind for a XAML-defined processing user control; the constructor only loads its markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.GUI
{
	/// <summary>
	/// Interaction logic for AimProcessingFuncRatio.xaml
	/// </summary>
	public partial class AimProcessingFuncRatio : System.Windows.Controls.UserControl
    {
        public AimProcessingFuncRatio()
        {
            this.InitializeComponent();
        }
    }
}

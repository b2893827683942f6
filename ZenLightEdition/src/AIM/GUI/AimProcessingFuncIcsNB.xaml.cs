/*
 * User control code-behind with no logic beyond the constructor loading its markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using IxbeRia.AIM;

namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingFuncIcsNB : UserControl
    {
        public AimProcessingFuncIcsNB()
        {
            this.InitializeComponent();
        }
    }
}

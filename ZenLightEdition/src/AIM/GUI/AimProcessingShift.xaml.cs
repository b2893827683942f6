/*
 * Code-behind for a user control whose constructor just loads the content declared in markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using IxbeRia.AIM;

namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingShift : UserControl
    {
        public AimProcessingShift()
        {
            this.InitializeComponent();
        }
    }
}

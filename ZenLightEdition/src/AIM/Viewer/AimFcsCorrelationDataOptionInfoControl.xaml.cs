/*
 * Code-behind for a user control; construction just calls InitializeComponent to load its markup
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.AIM;


namespace IxbeRia.AIM.Viewer
{
    public partial class AimFcsCorrelationDataOptionInfoControl : UserControl
    {
        public AimFcsCorrelationDataOptionInfoControl()
        {
            this.InitializeComponent();
        }
    }
}

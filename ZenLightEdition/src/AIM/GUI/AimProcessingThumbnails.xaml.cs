/*
 * User control code-behind; the constructor only loads the control's markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.AIM;

namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingThumbnails : UserControl
    {
        public AimProcessingThumbnails()
        {
			this.InitializeComponent();
        }
    }
}

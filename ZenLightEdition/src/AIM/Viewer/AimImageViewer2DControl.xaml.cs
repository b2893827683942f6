/*
 * User control code-behind whose constructor only loads the element tree declared in its markup.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;


namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewer2DControl : UserControl
    {
        public AimImageViewer2DControl()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Empty WPF user control: the constructor only loads its markup, which declares no child elements.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerLineSelectControl : UserControl
    {
        public AimImageViewerLineSelectControl()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * User control whose constructor only loads its markup, which hosts a single FcsViewerInterop
 * element named View1 (IxbeRia.AIM.FcsViewerInterop).
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;
using IxbeRia.Core;

namespace IxbeRia.AIM.Viewer 
{
    /// <summary>
    /// Interaktionslogik für AimFcsPrintViewControl.xaml
    /// </summary>
    public partial class AimFcsPrintViewControl : UserControl
    {
        public AimFcsPrintViewControl()
        {
            this.InitializeComponent();
        }
    }
}

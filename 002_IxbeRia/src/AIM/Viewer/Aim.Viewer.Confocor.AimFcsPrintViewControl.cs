/*
 * User control whose constructor only loads its markup, which hosts a single FcsViewerInterop
 * element named View1 from the confocor interop assembly.
 */
using System.Windows;
using System.Windows.Controls;

using Zenlelio;
using IxbeRia.AIM;
using IxbeRia.Core;
using IxbeRia.Core.Confocor;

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

/*
 * Empty user control: construction only loads the markup, which declares no child elements, so the
 * control renders nothing of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;
using IxbeRia.Core;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimOptionsControl.xaml
    /// </summary>
    public partial class AimOptionsControl : UserControl
    {
        public AimOptionsControl()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * A point-scan viewer panel whose layout and bindings live in its XAML; the code-behind only loads
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockPointScan.xaml
    /// </summary>
    public partial class AimImageViewerBlockPointScan : UserControl
    {
        public AimImageViewerBlockPointScan()
        {
            InitializeComponent();
        }
    }
}

/*
 * Loads the XAML that declares two control panels showing zoomed images.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerFrapControl : UserControl
    {
        public AimImageViewerFrapControl()
        {
            InitializeComponent();
        }
    }
}

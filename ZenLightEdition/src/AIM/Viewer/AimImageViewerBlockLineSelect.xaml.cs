/*
 * Code-behind for a viewer block control with no logic of its own; the constructor only loads its
 * markup layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockLineSelect.xaml
    /// </summary>
    public partial class AimImageViewerBlockLineSelect : UserControl
    {
        public AimImageViewerBlockLineSelect()
        {
            InitializeComponent();
        }
    }
}

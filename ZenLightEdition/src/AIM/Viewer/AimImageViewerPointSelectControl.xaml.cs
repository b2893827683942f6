/*
 * Code-behind for a viewer control with no logic of its own; the constructor only loads its markup
 * layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerPointSelectControl.xaml
    /// </summary>
    public partial class AimImageViewerPointSelectControl : UserControl
    {
        public AimImageViewerPointSelectControl()
        {
            InitializeComponent();
        }
    }
}

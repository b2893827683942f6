/*
 * Code-behind for the FRET parameter viewer panel, which does nothing beyond loading its
 * XAML-defined content in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockFretParameter.xaml
    /// </summary>
    public partial class AimImageViewerBlockFretParameter : UserControl
    {
        public AimImageViewerBlockFretParameter()
        {
            InitializeComponent();
        }
    }
}

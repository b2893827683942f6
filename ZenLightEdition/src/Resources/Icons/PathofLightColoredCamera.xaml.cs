/*
 * An icon drawn entirely in XAML; the constructor only loads that markup and adds no further
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightColoredCamera.xaml
    /// </summary>
    public partial class PathofLightColoredCamera : UserControl
    {
        #region construction
        public PathofLightColoredCamera()
        {
            InitializeComponent();
        }
        #endregion
    }
}

/*
 * An icon drawn entirely in XAML; the constructor only loads that markup, with no behaviour added.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightFilter20.xaml
    /// </summary>
    public partial class PathofLightFilter20 : UserControl
    {
        #region construction
        public PathofLightFilter20()
        {
            InitializeComponent();
        }
        #endregion
    }
}

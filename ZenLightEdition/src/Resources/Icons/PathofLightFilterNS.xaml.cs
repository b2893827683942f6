/*
 * An icon drawn entirely in XAML; the constructor only loads that markup, with no behaviour added.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for PathofLightFilterNS.xaml
    /// </summary>
    public partial class PathofLightFilterNS : UserControl
    {
        #region construction
        public PathofLightFilterNS()
        {
            InitializeComponent();
        }
        #endregion
    }
}

/*
 * An icon drawn entirely in XAML; the constructor only loads that markup, with no behaviour added.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OverlayRectangle.xaml
    /// </summary>
    public partial class OverlayRectangle : UserControl
    {
        #region construction
        public OverlayRectangle()
        {
            InitializeComponent();
        }
        #endregion
    }
}

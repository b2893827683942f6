/*
 * A viewer panel defined entirely in XAML; the constructor only loads that markup and adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerXtControl.xaml
    /// </summary>
    public partial class AimImageViewerXtControl : UserControl
    {
        #region construction
        public AimImageViewerXtControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}

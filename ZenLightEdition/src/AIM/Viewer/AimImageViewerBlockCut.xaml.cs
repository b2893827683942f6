/*
 * Viewer block user control whose content is defined entirely in its XAML; the code-behind only
 * loads that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.Win32;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerBlockCut.xaml
    /// </summary>
    public partial class AimImageViewerBlockCut : UserControl
    {
        #region construction ===========================================================

        public AimImageViewerBlockCut()
        {
            InitializeComponent();
        }
        #endregion construction
    }
}

/*
 * Tab item content control whose look is defined entirely in its XAML; the code-behind only loads
 * that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimViewerBlockTabItem.xaml
    /// </summary>
    public partial class AimViewerBlockTabItem : ContentControl
    {
        #region Construction =============================================

        public AimViewerBlockTabItem()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

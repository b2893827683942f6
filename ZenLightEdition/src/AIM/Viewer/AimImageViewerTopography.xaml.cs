/*
 * Image viewer user control whose content is defined entirely in its XAML; the code-behind only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerTopography.xaml
    /// </summary>
    public partial class AimImageViewerTopography : UserControl
    {
        #region construction --------------------------------------------------------- 
        public AimImageViewerTopography()
        {
            InitializeComponent();
        }
        #endregion construction
   }
}

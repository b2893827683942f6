/*
 * A file browser table panel whose content is defined in XAML; the code-behind only loads that
 * markup when constructed.
 */
using System.Windows;
using System.Windows.Controls;



namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageViewerFileBrowserTable.xaml
    /// </summary>
    public partial class AimImageViewerFileBrowserTable : UserControl
    {
        #region construction
        public AimImageViewerFileBrowserTable()
        {
            InitializeComponent();
        }
        #endregion

    }
}

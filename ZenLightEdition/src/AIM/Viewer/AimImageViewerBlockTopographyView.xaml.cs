/*
 * Code-behind for a viewer block view that only loads its markup in the constructor.
 */
using System.Windows.Controls;
using IxbeRia.AIM.Viewer;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerBlockTopographyView
    {
        #region Constructors
        public AimImageViewerBlockTopographyView()
        {
            InitializeComponent();
        }
        #endregion
    }
}

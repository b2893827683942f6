/*
 * User control for the modify-series processing step. The constructor only loads its markup, which
 * is empty, so the panel has no content yet.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingFuncModifySeries : System.Windows.Controls.UserControl
    {
        #region Construction

        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public AimProcessingFuncModifySeries()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}

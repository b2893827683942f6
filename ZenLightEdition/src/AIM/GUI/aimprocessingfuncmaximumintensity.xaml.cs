/*
 * User control for the maximum-intensity processing step. Its constructor just loads its markup,
 * which declares no content, so nothing is rendered by itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingFuncMaximumIntensity : System.Windows.Controls.UserControl
    {
        #region Construction

        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public AimProcessingFuncMaximumIntensity()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}

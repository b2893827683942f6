/*
 * User control for simulation processing. Its constructor only loads its markup, which defines no
 * content, so the control shows nothing of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


namespace IxbeRia.AIM.GUI
{
    public partial class AimProcessingFuncSim : System.Windows.Controls.UserControl
    {
        #region Construction

        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public AimProcessingFuncSim()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}

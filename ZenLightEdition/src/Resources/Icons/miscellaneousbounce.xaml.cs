/*
 * Bounce icon built as a ContentControl. The constructor loads its markup, which adds nothing, so
 * it shows only assigned content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class MiscellaneousBounce : System.Windows.Controls.ContentControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public MiscellaneousBounce()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

/*
 * Medium logo icon built as a ContentControl. The constructor only loads its markup, which holds
 * no content of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class LogoZenMedium : System.Windows.Controls.ContentControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public LogoZenMedium()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

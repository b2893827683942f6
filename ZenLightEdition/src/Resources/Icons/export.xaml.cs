/*
 * Export icon built as a Viewbox. Its constructor only loads its markup, which adds no content of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class Export : System.Windows.Controls.Viewbox
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public Export()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

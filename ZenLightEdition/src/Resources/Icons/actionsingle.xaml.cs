/*
 * Icon for a single action, as a user control. Its constructor only loads markup that names the
 * control but adds no content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class ActionSingle : System.Windows.Controls.UserControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public ActionSingle()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

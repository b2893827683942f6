/*
 * Submenu icon for the menu bar, as a user control. Its constructor only loads markup that names
 * the control but adds no content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class MenubarSubmenu : System.Windows.Controls.UserControl
    {
        #region Construction

        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public MenubarSubmenu()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}

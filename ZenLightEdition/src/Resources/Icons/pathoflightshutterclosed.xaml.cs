/*
 * Shutter-closed icon for the light path, as a user control. The constructor just loads markup
 * that declares no content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class PathofLightShutterClosed : System.Windows.Controls.UserControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public PathofLightShutterClosed()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

/*
 * Laser icon for the light path, as a user control. Its constructor only loads its markup, which
 * holds no content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class PathofLightLaser : System.Windows.Controls.UserControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public PathofLightLaser()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

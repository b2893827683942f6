/*
 * Reflector icon built as a Viewbox. Its constructor only loads its markup, which declares no
 * child to scale.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class MicroscopeReflector : System.Windows.Controls.Viewbox
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public MicroscopeReflector()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

/*
 * Yellow laser-symbol icon built as a Viewbox. The constructor just loads its markup, which
 * defines no content of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class MicroscopeLaserSymbolYellow : System.Windows.Controls.Viewbox
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public MicroscopeLaserSymbolYellow()
        {
            InitializeComponent();
        }
        #endregion Construction
    }
}

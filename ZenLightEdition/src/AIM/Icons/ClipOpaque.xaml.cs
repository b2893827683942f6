using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    /// <summary>
    /// Code-Behind for ClipOpaque user control.
    /// </summary>
        public partial class ClipOpaque : ContentControl
    {
        /// <summary>
        /// Constructor for ClipOpaque user control class.
        /// </summary>
                public ClipOpaque()
        {
            // InitializeComponent() call is required to initialize variables
            // defined in XAML, specifically the Path named Icon defined in XAML.
                        this.InitializeComponent();
        }
                          }
}

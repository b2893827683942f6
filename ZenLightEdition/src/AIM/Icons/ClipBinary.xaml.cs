using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    /// <summary>
    /// Code-Behind for ClipBinary user control.
    /// </summary>
        public partial class ClipBinary : ContentControl
    {
        /// <summary>
        /// Constructor for ClipBinary user control class.
        /// </summary>
                public ClipBinary()
        {
            // InitializeComponent() call is required to initialize variables
            // defined in XAML, specifically the Path named Icon defined in XAML.
                        this.InitializeComponent();
        }
                  }
}

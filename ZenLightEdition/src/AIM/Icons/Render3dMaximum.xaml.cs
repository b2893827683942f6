using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    /// <summary>
    /// Code-Behind for Render3dMaximum user control.
    /// </summary>
        public partial class Render3dMaximum : ContentControl
    {
        /// <summary>
        /// Constructor for Render3dMaximum user control class.
        /// </summary>
                public Render3dMaximum()
        {
            // InitializeComponent() call is required to initialize variables
            // defined in XAML, specifically the Path named Icon defined in XAML.
                        this.InitializeComponent();
        }
                      }
}

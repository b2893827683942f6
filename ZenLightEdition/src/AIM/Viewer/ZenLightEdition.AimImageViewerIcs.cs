/*
 * Code-behind for the ICS image viewer; the constructor only runs InitializeComponent, and the
 * class itself adds no behavior beyond the user control its markup defines.
 */
namespace IxbeRia.AIM.Viewer
{
    using Microsoft.Win32;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using IxbeRia.AIM;
    using IxbeRia.Controls;

    /// <summary>
    /// Interaction logic for AimImageViewerIcs.xaml
    /// </summary>
    public partial class AimImageViewerIcs
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AimImageViewerIcs()
        {
            this.InitializeComponent();
        }

        #endregion constructors
    }
}

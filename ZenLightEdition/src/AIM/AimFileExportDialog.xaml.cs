/*
 * Code-behind for the file export dialog content; its only logic moves keyboard focus to the
 * cancel control as soon as that control has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimFileExportDialog.xaml
    /// </summary>
    [IxbeRia.Controls.ObbevikSupportsContextHelp(true)]
    public partial class AimFileExportDialog : AimFrameWindowContent
    {
        public AimFileExportDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used as a Loaded handler, and a sender that is not a UIElement is ignored.
        /// </summary>
        private void OnCancelLoaded(object sender, RoutedEventArgs e)
        {
            UIElement control = sender as UIElement;
            if (control != null)
            {
                control.Focus();
            }
        }  
    }
}

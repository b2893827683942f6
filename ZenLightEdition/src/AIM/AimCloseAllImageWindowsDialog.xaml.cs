/*
 * Frame-window content for the dialog that closes all image windows; the element hooked to
 * OnCancelLoaded takes keyboard focus as soon as it loads.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    [ObbevikSupportsContextHelp(true)]
    public partial class AimCloseAllImageWindowsDialog : AimFrameWindowContent
    {
        public AimCloseAllImageWindowsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender is the loaded element itself, so whichever element the handler is attached to
        /// gets focus; a sender that is not a UIElement is ignored.
        /// </summary>
        private void OnCancelLoaded(object sender, RoutedEventArgs e)
        {
            UIElement uiElement = (sender as UIElement);
            if (uiElement != null)
                uiElement.Focus();
        }
    }
}

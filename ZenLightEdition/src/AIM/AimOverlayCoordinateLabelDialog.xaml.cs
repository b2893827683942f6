/*
 * Window content for the overlay coordinate label dialog, built from its XAML. Its only logic
 * moves keyboard focus to the cancel or close button once that button has loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimOverlayCoordinateLabelDialog.xaml
    /// </summary>
    [Controls.ObbevikSupportsContextHelp(true)]
    public partial class AimOverlayCoordinateLabelDialog : AimFrameWindowContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AimOverlayCoordinateLabelDialog"/> class.
        /// </summary>
        public AimOverlayCoordinateLabelDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when the cancel button or the close button has been loaded for this dialog.
        /// The cancel button should always have the focus, so that the dialog can be closed
        /// easily using keyboard shortcuts (like ESC, ENTER).
        /// </summary>
        /// <param name="sender">The button that has been loaded.</param>
        /// <param name="e">The event arguments.</param>
        private void OnCancelLoaded(object sender, RoutedEventArgs e)
        {
            // sender is cast rather than assumed, so the handler does nothing if it is attached to
            // something that is not a UIElement. Focus is requested in Loaded, once the button is
            // part of the visual tree.
            var uiElement = sender as UIElement;

            if (uiElement != null)
            {
                uiElement.Focus();
            }
        }
    }
}

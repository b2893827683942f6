/*
 * Supplies the about dialog content for a frame window and marks it as supporting context help.
 * Its load handler gives keyboard focus to whichever element raised the event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimAboutDialog.xaml
    /// </summary>
    [ObbevikSupportsContextHelp(true)]
    public partial class AimAboutDialog : AimFrameWindowContent
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AimAboutDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// OnLoaded
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // A sender that is not a UIElement is passed over without focusing anything.
            UIElement control = sender as UIElement;
            if (control != null)
            {
                control.Focus();
            }
        }
    }
}

/*
 * Content placed inside the timed message box frame. Its loaded handler gives keyboard focus to
 * the element that raised the event, and its OK button closes the frame.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimTimedMessageBox.xaml
    /// </summary>
    public partial class AimTimedMessageBox : AimFrameWindowContent
    {
        public AimTimedMessageBox()
        {
            InitializeComponent();
        }

        private void OnButtonLoaded(object sender, RoutedEventArgs e)
        {
            // A sender that is not a UIElement becomes null here and is skipped.
            UIElement el = sender as UIElement;
            if (el != null)
            {
                el.Focus();
            }
        }

        /// <summary>
        /// The frame is an AimTimedMessageBoxFrame, not the WindowFrame that OnCloseWindow looks
        /// for, so OK closes the window that holds this content.
        /// </summary>
        private void OnOk(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }
    }
}

/*
 * Supplies the base creator with the timed message box pieces: a transparent, manually placed
 * frame that starts at opacity 0.1, AimTimedMessageBox as its content, and the type name
 * "TimedMessageBox".
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM
{
    public class AimTimedMessageBoxWindowsCreator : AimFrameWindowCreator
    {
        protected override Window CreateFrame()
        {
            AimTimedMessageBoxFrame msgBox = new AimTimedMessageBoxFrame();

            msgBox.WindowStartupLocation = WindowStartupLocation.Manual;
            msgBox.AllowsTransparency = true;
            msgBox.Opacity = 0.1;
            // FindResource throws if no resource named "WindowStyle" can be reached from the main
            // window.
            msgBox.Style = Application.Current.MainWindow.FindResource("WindowStyle") as Style;

            return msgBox;
        }

        protected override void ShowInstanceWindow(Window instanceWindow)
        {
            // The cast is needed so the frame's own hiding Show runs, with its alignment and fade
            // sequence, instead of Window.Show.
            var tmb = instanceWindow as AimTimedMessageBoxFrame;
            tmb.Show();
        }

        protected override AimFrameWindowContent CreateContent()
        {
            return new AimTimedMessageBox();
        }

        protected override string InstanceTypeName()
        {
            return @"TimedMessageBox";
        }
    }
}

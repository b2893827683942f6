/*
 * Shows a splash window centred on the working area of the monitor holding the main window's saved
 * bounds, read from the user profile's Windows/MainFrame/WindowPosition/Location node. CloseSplash
 * sets the closing flag before hiding and closing, and mediaElement_MediaOpened checks that flag
 * to stop playback rather than swap the media in for the image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using IxbeRia.App;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        System.Windows.Controls.MediaElement mediaElement = null;
        bool closing = false;

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides Window.Show instead of overriding it, so the centring runs only when Show is
        /// called through a SplashScreen reference.
        /// </summary>
        public new void Show()
        {
            CenterSplashScreen();

            base.Show();
        }

        private void mediaElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            if (closing == false)
            {
                splashImage.Visibility = System.Windows.Visibility.Collapsed;
                mediaElement.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                mediaElement.Stop();
            }
        }

        public void CloseSplash()
        {
            closing = true;
            this.Visibility = System.Windows.Visibility.Hidden;
            this.Close();
        }

        void CenterSplashScreen()
        {
            // CenterScreen is set first so every early return below still leaves a centred
            // placement.
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

            System.Drawing.Rectangle bounds;
            
            IxbeRia.Core.ConfigNode rs = ObbevikApplication.Current.CurrentUserProfile.GetConfigNode("Windows", "MainFrame");
            if (rs == null)
            {
                return;
            }

            IxbeRia.Core.ConfigNode posNode = rs.OpenChildNode("WindowPosition", true);
            if (posNode == null)
            {
                return;
            }
            
            // If the Location node is missing, bounds keeps no size at the origin and
            // Screen.FromRectangle picks the display for that point.
            bounds = new System.Drawing.Rectangle();

            IxbeRia.Core.ConfigNode locRS = posNode.OpenChildNode("Location", true);
            if (locRS != null)
            {
                bounds.X = locRS.GetIntValue("Left");
                bounds.Y = locRS.GetIntValue("Top");
                bounds.Width = locRS.GetIntValue("Width");
                bounds.Height = locRS.GetIntValue("Height");
            }
            
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromRectangle(bounds);
            if (screen == null)
            {
                return;
            }

            System.Windows.Rect rect = new System.Windows.Rect();

            System.Drawing.Rectangle r = screen.WorkingArea;
            // With a working area at X 1920 and 1920 wide, a splash 600 wide gets X = 1920 + 960 -
            // 300 = 2580.
            rect.X = r.X + screen.WorkingArea.Width / 2 - this.Width / 2;
            r = screen.WorkingArea;
            rect.Y = r.Y + screen.WorkingArea.Height / 2 - this.Height / 2;
            rect.Width = this.Width;
            rect.Height = this.Height;

            rect = Utilities.Helpers.ValidateWindowRectangle(rect, 40);

            this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            this.Left = rect.Left;
            this.Top = rect.Top;
             
        }
    }
}

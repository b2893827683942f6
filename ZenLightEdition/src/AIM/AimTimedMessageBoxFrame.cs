/*
 * Shows a notification window at the lower-right corner of its owner, 40 units above the owner's
 * bottom edge. The window moves back to that spot when it loads and whenever the owner is resized
 * or moved. Show connects those handlers, places the window, shows it and starts a chain of three
 * storyboards. The chain fades from the current opacity up to full over one second, holds at full
 * for ten seconds, then fades back to the starting opacity over one second and closes the window.
 * Owner must be set before Show is called, because Show and the alignment code read it directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxbeRia.AIM
{
    public class AimTimedMessageBoxFrame : Window
    {
        public static readonly DependencyProperty ShowAdvancedModeProperty =
            DependencyProperty.Register("ShowAdvancedMode", typeof(bool), typeof(AimTimedMessageBoxFrame), new PropertyMetadata(false));

        public static readonly DependencyProperty UseAdvancedModeProperty =
            DependencyProperty.Register("UseAdvancedMode", typeof(bool), typeof(AimTimedMessageBoxFrame), new PropertyMetadata(false));

        /// <summary>
        /// Because this uses new, it hides Window.Show rather than overriding it. It runs only when
        /// called through an AimTimedMessageBoxFrame reference; a call through a plain Window
        /// reference goes straight to the base Show, with no alignment and no animation.
        /// </summary>
        public new void Show()
        {
            this.Loaded += new RoutedEventHandler(AimTimedMessageBoxFrame_Loaded);
            this.Owner.SizeChanged += new SizeChangedEventHandler(Owner_SizeChanged);
            this.Owner.LocationChanged += new EventHandler(Owner_LocationChanged);
            Window owner = this.Owner;
            this.Closed += delegate(object sender, EventArgs e)
            {
                owner.SizeChanged -= new SizeChangedEventHandler(Owner_SizeChanged);
                owner.LocationChanged -= new EventHandler(Owner_LocationChanged);
            };

            // Placing the window before base.Show lets it appear at its spot. ActualWidth and
            // ActualHeight may still be zero before the first layout, so the Loaded handler places
            // it again once the real size is known.
            AllignMessageBox();
            base.Show();
            OpenMessageBox();
        }

        private void AllignMessageBox()
        {
            Rect r = new Rect();
            r.X = this.Owner.Left;
            r.Y = this.Owner.Top;
            r.Width = this.Owner.ActualWidth;
            r.Height = this.Owner.ActualHeight;
            // Example: owner Left 100, ActualWidth 800, box width 300 gives X = 100 + 800 - 300 =
            // 600. Owner Top 50, ActualHeight 600, box height 100 gives Y = 50 + 600 - 100 - 40 =
            // 510.
            r.X = r.X + r.Width - this.ActualWidth;
            r.Y = r.Y + r.Height - this.ActualHeight - 40;

            this.WindowStartupLocation = WindowStartupLocation.Manual;
            this.Left = r.Left;
            this.Top = r.Top;
        }

        void AimTimedMessageBoxFrame_Loaded(object sender, RoutedEventArgs e)
        {
            AllignMessageBox();
        }

        void Owner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AllignMessageBox();
        }

        void Owner_LocationChanged(object sender, EventArgs e)
        {
            AllignMessageBox();
        }

        public void OpenMessageBox()
        {
            DoubleAnimation fadeIn = new DoubleAnimation(this.Opacity, 1.0, new Duration(new TimeSpan(0,0,0,0,1000)));
            Storyboard.SetTargetProperty(fadeIn, new
                PropertyPath(Window.OpacityProperty));

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(fadeIn);

            // Animating from 1.0 to 1.0 over 10000 ms changes nothing visible. It acts as a
            // ten-second timer that holds opacity at full between the two fades.
            DoubleAnimation stop = new DoubleAnimation(1.0, 1.0, new Duration(new TimeSpan(0, 0, 0, 0, 10000)));
            Storyboard.SetTargetProperty(stop, new
                PropertyPath(Window.OpacityProperty));

            Storyboard stopBoard = new Storyboard();
            stopBoard.Children.Add(stop);

            // The end value is read here, before the fade-in runs, so the fade-out returns to the
            // opacity the window started with (0.1 when built by the creator).
            DoubleAnimation fadeOut = new DoubleAnimation(1.0, this.Opacity, new Duration(new TimeSpan(0, 0, 0, 0, 1000)));
            Storyboard.SetTargetProperty(fadeOut, new
                PropertyPath(Window.OpacityProperty));

            Storyboard fadeOutBoard = new Storyboard();
            fadeOutBoard.Children.Add(fadeOut);

            // Each Completed handler clears the storyboard that just finished and begins the next
            // one. The order is fade in, then hold, then fade out, then Close.
            storyBoard.Completed += delegate(object sender, EventArgs e)
            {
                storyBoard.Children.Clear();
                stopBoard.Begin(this);
            };
            stopBoard.Completed += delegate(object sender, EventArgs e)
            {
                stopBoard.Children.Clear();
                fadeOutBoard.Begin(this);
            };
            fadeOutBoard.Completed += delegate(object sender, EventArgs e)
            {
                fadeOutBoard.Children.Clear();
                this.Close();
            };
            storyBoard.Begin(this);
        }
    }
}

/*
 * Provides a bar of window buttons (minimize, maximize, maximize over two screens, close and help)
 * that reports each click as its own routed event instead of acting on a window itself. Each
 * private click handler re-raises the click as a Direct routed event with this control as source,
 * so only handlers attached to this control receive it. The WindowState dependency property holds
 * the state of the window the bar belongs to, and its change callback swaps the icon shown on the
 * maximize button. Three boolean dependency properties store whether the minimize, maximize and
 * two-screen buttons should be shown.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Resources.Icons;

namespace IxbeRia.Controls
{
    public partial class WindowButtonsControl : ContentControl
    {
        #region Window operation events
        /// <summary>
        /// occurs when the user clicks the minimize button
        /// </summary>
        public event RoutedEventHandler Minimize
        {
            // The handler is kept by the routed event system rather than in a delegate field, so
            // it runs only when RaiseEvent is called with MinimizeEvent on this control.
            add { AddHandler(MinimizeEvent, value); }
            remove { RemoveHandler(MinimizeEvent, value); }
        }

        /// <summary>
        /// occurs when the user clicks the maximize button
        /// </summary>
        public event RoutedEventHandler Maximize
        {
            add { AddHandler(MaximizeEvent, value); }
            remove { RemoveHandler(MaximizeEvent, value); }
        }

        /// <summary>
        /// occurs when the user clicks the maximize button over 2 screens
        /// </summary>
        public event RoutedEventHandler MaximizeOver2Screens
        {
            add { AddHandler(MaximizeOver2ScreensEvent, value); }
            remove { RemoveHandler(MaximizeOver2ScreensEvent, value); }
        }

        /// <summary>
        /// occurs when the user clicks the close button
        /// </summary>
        public event RoutedEventHandler Close
        {
            add { AddHandler(CloseEvent, value); }
            remove { RemoveHandler(CloseEvent, value); }
        }
        /// <summary>
        /// occurs when the user clicks the help window button
        /// </summary>
        public event RoutedEventHandler Help
        {
            add { AddHandler(HelpEvent, value); }
            remove { RemoveHandler(HelpEvent, value); }
        }

        /// <summary>
        /// Routed event indicating that the user clicked the minimize button
        /// </summary>
        public static readonly RoutedEvent MinimizeEvent =
            EventManager.RegisterRoutedEvent("Minimize", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(WindowButtonsControl));

        /// <summary>
        /// Routed event indicating that the user clicked the maximize button
        /// </summary>
        public static readonly RoutedEvent MaximizeEvent =
            EventManager.RegisterRoutedEvent("Maximize", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(WindowButtonsControl));

        /// <summary>
        /// Routed event indicating that the user clicked the maximize button over 2 screens
        /// </summary>
        public static readonly RoutedEvent MaximizeOver2ScreensEvent =
            EventManager.RegisterRoutedEvent("MaximizeOver2Screens", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(WindowButtonsControl));

        /// <summary>
        /// Routed event indicating that the user clicked the close button
        /// </summary>
        public static readonly RoutedEvent CloseEvent =
            EventManager.RegisterRoutedEvent("Close", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(WindowButtonsControl));

        /// <summary>
        /// Routed event indicating that the user clicked the help window button
        /// </summary>
        public static readonly RoutedEvent HelpEvent =
            EventManager.RegisterRoutedEvent("Help", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(WindowButtonsControl));
        #endregion

        #region Window State Property Definition

        /// <summary>
        /// Determines if the window is in the normal or maximized overlapping window state
        /// </summary>
        public static readonly DependencyProperty WindowStateProperty =
            DependencyProperty.Register("WindowState", typeof(WindowState), typeof(WindowButtonsControl),
            new UIPropertyMetadata(WindowState.Normal, new PropertyChangedCallback(WindowStateChanged)));


        /// <summary>
        /// DependencyProperty to control the visibility of the minimize button
        /// </summary>
        public static readonly DependencyProperty MinimizeVisibleProperty = DependencyProperty.Register("MinimizeVisible", typeof(bool), typeof(WindowButtonsControl), new UIPropertyMetadata(true));

        /// <summary>
        /// DependencyProperty to control the visibility of the maximize button
        /// </summary>
        public static readonly DependencyProperty MaximizeVisibleProperty = DependencyProperty.Register("MaximizeVisible", typeof(bool), typeof(WindowButtonsControl), new UIPropertyMetadata(true));

        /// <summary>
        /// DependencyProperty to control the visibility of the maximize button over 2 screens
        /// </summary>
        public static readonly DependencyProperty MaximizeOver2ScreensVisibleProperty = DependencyProperty.Register("MaximizeOver2ScreensVisible", typeof(bool), typeof(WindowButtonsControl), new UIPropertyMetadata(false));
        #endregion
        #region Public Properties
        /// <summary>
        /// Determines if the window is in the normal or maximized overlapping window state
        /// </summary>
        public WindowState WindowState
        {
            // Setting this runs WindowStateChanged only when the value actually changes, so
            // assigning Normal to a fresh control (already the default) does not replace the
            // maximize icon.
            get { return (WindowState)GetValue(WindowStateProperty); }
            set { SetValue(WindowStateProperty, value); }
        }

        /// <summary>
        /// Controls the visibility of the window minimize button
        /// </summary>
        public bool MinimizeVisible
        {
            // The default is true; this class only stores the flag and never reads it itself.
            get { return (bool)GetValue(MinimizeVisibleProperty); }
            set { SetValue(MinimizeVisibleProperty, value); }
        }

        /// <summary>
        /// Controls the visibility of the window maximize button
        /// </summary>
        public bool MaximizeVisible
        {
            get { return (bool)GetValue(MaximizeVisibleProperty); }
            set { SetValue(MaximizeVisibleProperty, value); }
        }

        /// <summary>
        /// Controls the visibility of the window maximize button over 2 screens
        /// </summary>
        public bool MaximizeOver2ScreensVisible
        {
            // Unlike the other two visibility flags, this one defaults to false.
            get { return (bool)GetValue(MaximizeOver2ScreensVisibleProperty); }
            set { SetValue(MaximizeOver2ScreensVisibleProperty, value); }
        }
        #endregion

        /// <summary>
        /// InitializeComponent creates maximizeWindowButton and helpWindowButton, which
        /// WindowStateChanged and HelpWindowButton rely on, so it has to run before either is used.
        /// </summary>
        public WindowButtonsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// getter for the help window button
        /// </summary>
        public System.Windows.Controls.Primitives.ToggleButton HelpWindowButton
        {
            get
            {
                // The Help event only reports that the button was clicked, so callers that need
                // the toggle's checked state read it through this button.
                return helpWindowButton;
            }
        }

        #region internal Eventhandler for the buttons
        /// <summary>
        /// Handles presses of the minimize window button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnMinimizeWindow(object sender, RoutedEventArgs e)
        {
            // Raising a new event with this as source means subscribers see the bar, not the inner
            // button, as the sender; with Direct routing it does not bubble to parent elements.
            RaiseEvent(new RoutedEventArgs(MinimizeEvent, this));
        }

        /// <summary>
        /// Handles presses of the maximize window button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnMaximizeWindow(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(MaximizeEvent, this));
        }

        /// <summary>
        /// Handles presses of the maximize window button over 2 screens
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnMaximizeOver2ScreensWindow(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(MaximizeOver2ScreensEvent, this));
        }

        /// <summary>
        /// Handles presses of the close window button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCloseWindow(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CloseEvent, this));
        }
        /// <summary>
        /// Handles presses of the help window button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnHelp(object sender, RoutedEventArgs e)
        {
            // Raised on every click, whether the toggle has just been checked or unchecked.
            RaiseEvent(new RoutedEventArgs(HelpEvent, this));
        }
        #endregion
        /// <summary>
        /// Static callback for WindowStateProperty, so it has to look up the instance from d.
        /// Example: Normal to Maximized sets ApplicationBarMaximized; Maximized to Minimized
        /// matches neither branch and leaves that icon; Minimized to Normal then sets
        /// ApplicationBarCompressed.
        /// </summary>
        private static void WindowStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WindowButtonsControl control = d as WindowButtonsControl;
            // The property is registered only on this type, so the cast fails only if the callback
            // is reached through some other object; in that case nothing is changed.
            if (control == null)
            {
                return;
            }
            if (control.WindowState == WindowState.Normal)
            {
                // A new icon instance is created on every change because a WPF element can have
                // only one visual parent.
                control.maximizeWindowButton.Content = new ApplicationBarCompressed();
            }
            else if (control.WindowState == WindowState.Maximized)
            {
                control.maximizeWindowButton.Content = new ApplicationBarMaximized();
            }
        }
    }
}

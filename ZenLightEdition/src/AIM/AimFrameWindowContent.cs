/*
 * Holds the settings a window creator reads when it hosts this control in a dialog, and closes
 * that dialog on request. The dialog closes when WindowOpen turns false, usually through a binding
 * to data. It also closes through OnCloseWindow, which first raises the Close event. Both paths
 * find the nearest WindowFrame among the sender's visual ancestors and close it.
 */
namespace IxbeRia.AIM
{
	using System.Windows;
	using System.Windows.Controls;
	using IxbeRia.Utilities;
	using IxbeRia.Controls;

	public class AimFrameWindowContent : UserControl
	{
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(AimFrameWindowContent), new UIPropertyMetadata());
		
		public static readonly DependencyProperty TitleSourceProperty = DependencyProperty.Register("TitleSource", typeof(string), typeof(AimFrameWindowContent), new UIPropertyMetadata());
		
		public static readonly DependencyProperty UiObjectKeyProperty = DependencyProperty.Register("UiObjectKey", typeof(string), typeof(AimFrameWindowContent), new UIPropertyMetadata());
		
		public static readonly DependencyProperty UseAdvancedModeProperty = DependencyProperty.Register("UseAdvancedMode", typeof(bool), typeof(AimFrameWindowContent), new UIPropertyMetadata(false));
		
		/// <summary>
		/// Changing the source path also runs WindowOpenChanged, but that callback acts only on the
		/// current WindowOpen value.
		/// </summary>
		public static readonly DependencyProperty WindowOpenSourceProperty = DependencyProperty.Register("WindowOpenSource", typeof(string), typeof(AimFrameWindowContent), new UIPropertyMetadata("", new PropertyChangedCallback(WindowOpenChanged)));
		
		/// <summary>
		/// Defaults to true; setting it to false closes the hosting window.
		/// </summary>
		public static readonly DependencyProperty WindowOpenProperty = DependencyProperty.Register("WindowOpen", typeof(bool), typeof(AimFrameWindowContent), new UIPropertyMetadata(true, new PropertyChangedCallback(WindowOpenChanged)));

		/// <summary>
		/// Direct routing, so only handlers attached to this control receive the event.
		/// </summary>
		public static readonly RoutedEvent CloseEvent = EventManager.RegisterRoutedEvent("Close",RoutingStrategy.Direct,typeof(RoutedEventHandler),typeof(AimFrameWindowContent));

		public string Title {
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		public string TitleSource {
			get { return (string)GetValue(TitleSourceProperty); }
			set { SetValue(TitleSourceProperty, value); }
		}

		public string UiObjectKey {
			get { return (string)GetValue(UiObjectKeyProperty); }
			set { SetValue(UiObjectKeyProperty, value); }
		}

		public bool UseAdvancedMode {
			get { return (bool)GetValue(UseAdvancedModeProperty); }
			set { SetValue(UseAdvancedModeProperty, value); }
		}

		public string WindowOpenSource {
			get { return (string)GetValue(WindowOpenSourceProperty); }
			set { SetValue(WindowOpenSourceProperty, value); }
		}

		public bool WindowOpen {
			get { return (bool)GetValue(WindowOpenProperty); }
			set { SetValue(WindowOpenProperty, value); }
		}
	
		public event RoutedEventHandler Close {
			add { AddHandler(CloseEvent, value); }
			remove { RemoveHandler(CloseEvent, value); }
		}
				
		/// <summary>
		/// Meant as a handler for elements inside the content. The sender must be a ContentControl,
		/// such as a button, for the window to be found and closed. Close handlers run before the
		/// window closes.
		/// </summary>
		protected void OnCloseWindow(object sender, RoutedEventArgs e)
		{
			this.RaiseEvent(new RoutedEventArgs(CloseEvent, this));
			CloseWindow(sender, e);
		}
		
		/// <summary>
		/// The control itself is passed as the sender. Being a UserControl, it is a ContentControl,
		/// so the window lookup goes ahead.
		/// </summary>
		private static void WindowOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			AimFrameWindowContent that = (AimFrameWindowContent) d;
			bool windowOpen = that.WindowOpen;
			if (!windowOpen) {	
				that.CloseWindow(d, new RoutedEventArgs());
			}	
		}
		
		/// <summary>
		/// Returns quietly when the sender is not a ContentControl or no WindowFrame lies above it.
		/// </summary>
		private void CloseWindow(object sender, RoutedEventArgs e)
		{
			ContentControl cc = sender as ContentControl;
			if (cc == null) {
				return;
			}
			DependencyObject parent = VisualTreeHelperEx.FindVisualParent(cc, typeof(WindowFrame));
			if (parent == null) {
				return;
			}
			Window window = parent as WindowFrame;
			if (window == null) {
				return;
			}
			window.Close();
		}
	}
}

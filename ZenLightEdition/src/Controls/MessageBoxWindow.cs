/*
 * Shows a modal message dialog that the application's main window owns, and returns which button
 * the user pressed. The static Show builds the window, which keeps its text, caption, button set
 * and icon in fields. The Loaded handler then shows one icon and the matching buttons. Each button
 * handler stores its choice in result and closes the window, and Show reads Result only after
 * ShowDialog returns. Closing the window any other way leaves the starting value Cancel.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
	public partial class MessageBoxWindow : Window
	{
		#region Construction

		/// <summary>
		/// These values are held from construction until the Loaded handler applies them to the
		/// window's named elements.
		/// </summary>
		private string messageBoxText;
		private string caption;
		private MessageBoxButton button = new MessageBoxButton();
		private MessageBoxImage icon = new MessageBoxImage();

		/// <summary>
		/// ShowDialog blocks until a button handler or the title bar closes the window, so Result
		/// is read only after the user has answered.
		/// </summary>
		public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
		{
			MessageBoxResult result;

			MessageBoxWindow messageBoxWindow = new MessageBoxWindow(messageBoxText, caption, button, icon);
			messageBoxWindow.ShowDialog();
			result = messageBoxWindow.Result;
			return result;
		}

		/// <summary>
		/// Starts as Cancel so that closing the window without pressing a button, for instance from
		/// the title bar, reports Cancel.
		/// </summary>
		private MessageBoxResult result = MessageBoxResult.Cancel;
		public MessageBoxResult Result
		{
			get { return result; }
		}


		/// <summary>
		/// Private, so the dialog can only be created and shown through Show.
		/// </summary>
		private MessageBoxWindow(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
		{
			InitializeComponent();

			this.messageBoxText = messageBoxText;
			this.caption = caption;
			this.button = button;
			this.icon = icon;


			// window initialization
			Topmost = false;
			ShowInTaskbar = false;
			ResizeMode = ResizeMode.NoResize;
			// Combined with WindowStartupLocation CenterOwner in the markup, this centres the
			// dialog over the main window.
			Window mainWindow = System.Windows.Application.Current.MainWindow;
			if (mainWindow != this)
				Owner = mainWindow;

			this.Loaded += new System.Windows.RoutedEventHandler(MessageBoxWindow_Loaded);
		}

		private void MessageBoxWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{

			// configure window layout
			if (icon == MessageBoxImage.Error)
			{
				// show error icon
				IconError.Visibility = System.Windows.Visibility.Visible;
				IconWarning.Visibility = System.Windows.Visibility.Hidden;
				IconQuestion.Visibility = System.Windows.Visibility.Hidden;
				IconInformation.Visibility = System.Windows.Visibility.Hidden;
			}
			else if (icon == MessageBoxImage.Question)
			{
				// show question icon
				IconError.Visibility = System.Windows.Visibility.Hidden;
				IconWarning.Visibility = System.Windows.Visibility.Hidden;
				IconQuestion.Visibility = System.Windows.Visibility.Visible;
				IconInformation.Visibility = System.Windows.Visibility.Hidden;
			}
			else if (icon == MessageBoxImage.Warning)
			{
				// show warning icon
				IconError.Visibility = System.Windows.Visibility.Hidden;
				IconWarning.Visibility = System.Windows.Visibility.Visible;
				IconQuestion.Visibility = System.Windows.Visibility.Hidden;
				IconInformation.Visibility = System.Windows.Visibility.Hidden;
			}
			else if (icon == MessageBoxImage.Information)
			{
				// show information icon
				IconError.Visibility = System.Windows.Visibility.Hidden;
				IconWarning.Visibility = System.Windows.Visibility.Hidden;
				IconQuestion.Visibility = System.Windows.Visibility.Hidden;
				IconInformation.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				// show no icon
				IconError.Visibility = System.Windows.Visibility.Hidden;
				IconWarning.Visibility = System.Windows.Visibility.Hidden;
				IconQuestion.Visibility = System.Windows.Visibility.Hidden;
				IconInformation.Visibility = System.Windows.Visibility.Hidden;
			}


			// Unused buttons are Collapsed rather than Hidden, so the right-aligned stack panel
			// leaves no gap for them.
			if (this.button == MessageBoxButton.OK)
			{
				// show ok button
				ButtonOK.Visibility = System.Windows.Visibility.Visible;
				ButtonOK.Focus();
				ButtonCancel.Visibility = System.Windows.Visibility.Collapsed;
				ButtonYes.Visibility = System.Windows.Visibility.Collapsed;
				ButtonNo.Visibility = System.Windows.Visibility.Collapsed;
			}
			else if (button == MessageBoxButton.OKCancel)
			{
				// show ok and cancel buttons
				ButtonOK.Visibility = System.Windows.Visibility.Visible;
				ButtonCancel.Visibility = System.Windows.Visibility.Visible;
				// With two or more buttons, focus starts on Cancel or No instead of the
				// affirmative answer.
				ButtonCancel.Focus();
				ButtonYes.Visibility = System.Windows.Visibility.Collapsed;
				ButtonNo.Visibility = System.Windows.Visibility.Collapsed;
			}
			else if (button == MessageBoxButton.YesNoCancel)
			{
				// show yes, no and cancel buttons
				ButtonOK.Visibility = System.Windows.Visibility.Collapsed;
				ButtonCancel.Visibility = System.Windows.Visibility.Visible;
				ButtonCancel.Focus();
				ButtonYes.Visibility = System.Windows.Visibility.Visible;
				ButtonNo.Visibility = System.Windows.Visibility.Visible;
			}

			// The button values are distinct, so this separate check never overlaps the branches
			// above.
			if (button == MessageBoxButton.YesNo)
			{
				// show yes and no buttons
				ButtonOK.Visibility = System.Windows.Visibility.Collapsed;
				ButtonCancel.Visibility = System.Windows.Visibility.Collapsed;
				ButtonYes.Visibility = System.Windows.Visibility.Visible;
				ButtonNo.Visibility = System.Windows.Visibility.Visible;
				ButtonNo.Focus();
			}

			this.Title = caption;
			Message.Text = messageBoxText;
		}

		#endregion


		#region Handling of buttons

		private void OnOK(object sender, RoutedEventArgs e)
		{
			result = MessageBoxResult.OK;
			// Yes also sets DialogResult true and Cancel and No set it false, but Show passes on
			// only the more specific result.
			DialogResult = true;
			Close();
		}

		private void OnCancel(object sender, RoutedEventArgs e)
		{
			result = MessageBoxResult.Cancel;
			DialogResult = false;
			Close();
		}

		private void OnYes(object sender, RoutedEventArgs e)
		{
			result = MessageBoxResult.Yes;
			DialogResult = true;
			Close();
		}

		private void OnNo(object sender, RoutedEventArgs e)
		{
			result = MessageBoxResult.No;
			DialogResult = false;
			Close();
		}

		#endregion
	}
}

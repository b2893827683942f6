/*
 * Menu item that turns a KeyGesture string into a keyboard shortcut and lets its header and
 * visibility be bound by path strings. Each of the three string properties, and any change of
 * Command, goes through UpdateStyle, which acts only on the property it is named for. For a
 * shortcut, the parsed gesture is put on a private RoutedCommand. A class-wide binding on Window
 * then sends execution to CommandExecuted and CanExecuteCommand, which forward to the item's own
 * Command, except that an F1 gesture opens the help file instead.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using IxbeRia.App;

namespace IxbeRia.Controls
{
	public partial class AimMenuItem : MenuItem
	{
		public static readonly DependencyProperty KeyGestureProperty
			= DependencyProperty.Register("KeyGesture", typeof(string), typeof(AimMenuItem), new FrameworkPropertyMetadata("", new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty VisibilityBindingProperty
			= DependencyProperty.Register("VisibilityBinding", typeof(string), typeof(AimMenuItem), new FrameworkPropertyMetadata("", new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty MenuTextBindingProperty
			= DependencyProperty.Register("MenuTextBinding", typeof(string), typeof(AimMenuItem), new FrameworkPropertyMetadata("", new PropertyChangedCallback(StyleChanged)));

		public string KeyGesture
		{
			get { return (string)GetValue(KeyGestureProperty); }
			set { SetValue(KeyGestureProperty, value); }
		}

		public string VisibilityBinding
		{
			get { return (string)GetValue(VisibilityBindingProperty); }
			set { SetValue(VisibilityBindingProperty, value); }
		}

		public string MenuTextBinding
		{
			get { return (string)GetValue(MenuTextBindingProperty); }
			set { SetValue(MenuTextBindingProperty, value); }
		}

		/// <summary>
		/// One command per item, owned by ObbevikApplication; its input gestures carry the parsed
		/// shortcut.
		/// </summary>
		RoutedCommand command;

		private bool commandBindingRegistered;

		public AimMenuItem()
		{
			command = new RoutedCommand("AimMenuItem", typeof(ObbevikApplication));
			InitializeComponent();
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// A shortcut is applied only while Command is set, so setting Command later runs the
			// shortcut setup again.
			if (e.Property == MenuItem.CommandProperty)
				UpdateStyle("KeyGesture");
		}

		public void ShowContextHelp()
		{
			// f1 key -> ShowHelpFile
			FrameworkElement visualElement = Mouse.DirectlyOver as FrameworkElement;
			// The element under the mouse, visual or content, is passed along to the help call;
			// when there is neither, null is passed.
			FrameworkContentElement contentElement = Mouse.DirectlyOver as FrameworkContentElement;
			TextBlock textBlock = new TextBlock();
			textBlock.DataContext = DataContext;
			// The help path is the directory of the running application's assembly joined with a
			// fixed file name.
			textBlock.Text = Path.Combine(System.IO.Path.GetDirectoryName(Application.Current.GetType().Assembly.Location), "ZenLightEdition.chm");
			if (visualElement != null)
				ObbevikApplication.Current.ShowHelpFile(visualElement, textBlock.Text);
			else if (contentElement != null)
				ObbevikApplication.Current.ShowHelpFile(contentElement, textBlock.Text);
			else
				ObbevikApplication.Current.ShowHelpFile(null, textBlock.Text);
		}

		public void CommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Left unhandled when Command is null, so routing of the event can continue.
			e.Handled = false;
			if (Command == null)
				return;

			if (KeyGesture == "F1")	// F1 key -> the menu item's custom event (context help)
			{
				ShowContextHelp();
				e.Handled = true;
				return;
			}

			// Any other gesture runs the item's own Command with the routed parameter.
			Command.Execute(e.Parameter);
			e.Handled = true;
		}

		public void CanExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			e.Handled = false;
			if (Command == null)
				return;
			
			// The shortcut is available exactly when the item's Command reports it can execute.
			e.CanExecute = Command.CanExecute(e.Parameter);
			e.Handled = true;
		}

		private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((AimMenuItem)d).UpdateStyle(e.Property.Name);
		}

		private void UpdateStyle(string Name)
		{
			if (Name == "KeyGesture" && Command != null)
			{
				// The gesture string is also the text shown beside the header, and it is set even
				// when empty.
				InputGestureText = KeyGesture;

				if (!String.IsNullOrEmpty(KeyGesture))
				{
					KeyGestureValueSerializer serializer = new KeyGestureValueSerializer();

					// A result that isn't a KeyGesture leaves the command's existing gestures
					// unchanged.
					KeyGesture kg = serializer.ConvertFromString(KeyGesture, null) as KeyGesture;
					if (kg != null)
					{
						command.InputGestures.Clear();
						command.InputGestures.Add(kg);
					}

					if (!commandBindingRegistered)
					{
						CommandBinding b = new CommandBinding(command);
						b.Executed += new ExecutedRoutedEventHandler(CommandExecuted);
						b.CanExecute += new CanExecuteRoutedEventHandler(CanExecuteCommand);
						// Registered on the Window class, so the shortcut applies in every window;
						// only one binding is added for this command.
						CommandManager.RegisterClassCommandBinding(typeof(Window), b);
						commandBindingRegistered = true;
					}
				}
			}

			if (Name == "VisibilityBinding")
			{
				Binding bind = null;
				if (!string.IsNullOrEmpty(VisibilityBinding))
				{
					bind = new Binding();
					// The binding names no source, so the path is resolved against the item's
					// DataContext.
					bind.Path = new PropertyPath(VisibilityBinding);
				}
				BindingOperations.SetBinding(this, MenuItem.VisibilityProperty, bind);
			}

			if (Name == "MenuTextBinding")
			{
				Binding bind = null;
				if (!string.IsNullOrEmpty(MenuTextBinding))
				{
					bind = new Binding();
					// As with visibility, the header path is resolved against the item's
					// DataContext.
					bind.Path = new PropertyPath(MenuTextBinding);
				}
				BindingOperations.SetBinding(this, MenuItem.HeaderProperty, bind);
			}
		}
	}
}

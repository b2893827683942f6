/*
 * Button that can flip between checked and unchecked when IsCheckable is set, and carries extra
 * dependency properties (position, highlight, commands, per-state content) for templates or styles
 * to read. Click flips IsChecked through OnClicked, which the XAML wires to Click. IsChecked,
 * IsChecked1 and IsChecked2 share the StyleChanged callback, which passes the changed property's
 * name to UpdateStyle. There, a nonzero IsChecked1 or IsChecked2 forces IsChecked back to false,
 * and a change of IsChecked with no commands set re-reads its binding source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace IxbeRia.Controls
{
	/// <summary>
	///	Shows an action button that can have two states of checkness, wich is indicated
	/// with different element styles (border, brush etc.).
	/// </summary>
	public partial class ObbevikActionButton : Button
	{
		/// <summary>
		/// Defaults to ActionButtonPosition.alone. Like IsHighlight, IsCheckable, the two commands
		/// and the two contents, it has no change callback, so changing it runs no code in this
		/// class.
		/// </summary>
		public static readonly DependencyProperty ButtonPositionProperty = DependencyProperty.Register(
            "ButtonPosition", typeof(ActionButtonPosition), typeof(ObbevikActionButton),
            new PropertyMetadata(ActionButtonPosition.alone));

		/// <summary>
		/// If set true, button is highlighted with color orange. 
		/// </summary>
		public static readonly DependencyProperty IsHighlightProperty = DependencyProperty.Register(
			"IsHighlight", typeof(bool), typeof(ObbevikActionButton), new PropertyMetadata(false));

		/// <summary>
		///	Set to true if the button is checkable
		/// </summary>
		public static readonly DependencyProperty IsCheckableProperty = DependencyProperty.Register(
			"IsCheckable", typeof(bool), typeof(ObbevikActionButton), new PropertyMetadata(false));

		/// <summary>
		///	Set to true if the button is checked.
		/// </summary>
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
			"IsChecked", typeof(bool), typeof(ObbevikActionButton), new PropertyMetadata(false, StyleChanged));

        /// <summary>
        /// The only code here that reads the two commands is UpdateStyle. When either command is
        /// non-null, a change of IsChecked no longer refreshes its binding target.
        /// </summary>
        public static readonly DependencyProperty CheckedCommandProperty = DependencyProperty.Register(
			"CheckedCommand", typeof(ICommand), typeof(ObbevikActionButton));

        public static readonly DependencyProperty UncheckedCommandProperty = DependencyProperty.Register(
			"UncheckedCommand", typeof(ICommand), typeof(ObbevikActionButton));

        /// <summary>
        /// CheckedContent and UncheckedContent are stored as plain objects with no default value,
        /// so both are null until something sets them.
        /// </summary>
        public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.Register(
			"CheckedContent", typeof(object), typeof(ObbevikActionButton));

        public static readonly DependencyProperty UncheckedContentProperty = DependencyProperty.Register(
			"UncheckedContent", typeof(object), typeof(ObbevikActionButton));

        /// <summary>
        /// IsChecked1 and IsChecked2 are ints, not bools, and any nonzero value counts as set. Both
        /// default to 0 and run StyleChanged on change: going from 0 to 2 unchecks the button,
        /// while going from 2 to 0 leaves IsChecked as it is.
        /// </summary>
        public static readonly DependencyProperty IsChecked1Property = DependencyProperty.Register(
			"IsChecked1", typeof(int), typeof(ObbevikActionButton), new PropertyMetadata(0, StyleChanged));
			
		public static readonly DependencyProperty IsChecked2Property = DependencyProperty.Register(
			"IsChecked2", typeof(int), typeof(ObbevikActionButton), new PropertyMetadata(0, StyleChanged));

        public static readonly DependencyProperty ChangeContentProperty = DependencyProperty.Register(
            "ChangeContent", typeof(bool), typeof(ObbevikActionButton), new PropertyMetadata(true));

        public ObbevikActionButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared change callback. WPF calls it only when the new value differs from the old one,
        /// so setting IsChecked to false when it is already false causes no second pass.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ObbevikActionButton actionButton = (ObbevikActionButton)d;
            actionButton.UpdateStyle(e.Property.Name);
        }

		///	Is invoked only if the content of one of the state dependency is changed. If the using application does not
		/// decouple IsChecked!=IsChecked1 || IsChecked!=IsChecked2, then the IsChecked status has to be set back to false in here.
		private void UpdateStyle(string p)
		{
   			// Setting IsChecked here re-enters StyleChanged with the name IsChecked, so the
   			// binding refresh below runs in that nested call when no command is set.
   			if (p == "IsChecked1" && IsChecked1 != 0)
				IsChecked = false;

			if (p == "IsChecked2" && IsChecked2 != 0)
				IsChecked = false;

			// In case of IsChecked has no command attached, IsChecked has to be synchronized according to the binding
			if (p == "IsChecked" && CheckedCommand == null && UncheckedCommand == null)
			{
				// UpdateTarget re-reads the bound source into IsChecked, so the shown state
				// follows the source. When IsChecked has no binding, nothing is refreshed.
				BindingExpression be = GetBindingExpression(IsCheckedProperty);
				if (be != null)
					be.UpdateTarget();
			}
		}

		/// <summary>
		/// Invoked when checked or is1/is2 is set to false and the button is checked.
		/// </summary>
		public ICommand CheckedCommand
		{
			get { return (ICommand)GetValue(CheckedCommandProperty); }
			set { SetValue(CheckedCommandProperty, value); }
		}

		/// <summary>
		/// Invoked when checked or is1/is2 is set to true and the button is unchecked.
		/// </summary>
		public ICommand UncheckedCommand
		{
			get { return (ICommand)GetValue(UncheckedCommandProperty); }
			set { SetValue(UncheckedCommandProperty, value); }
		}

		public object CheckedContent
		{
			get { return GetValue(CheckedContentProperty); }
            set { SetValue(CheckedContentProperty, value); }
		}

		public object UncheckedContent
		{
			get { return GetValue(UncheckedContentProperty); }
            set { SetValue(UncheckedContentProperty, value); }
		}

        public ActionButtonPosition ButtonPosition
        {
            get { return (ActionButtonPosition)GetValue(ButtonPositionProperty); }
            set { SetValue(ButtonPositionProperty, value); }
        }

        public bool IsHighlight
        {
            get { return (bool)GetValue(IsHighlightProperty); }
            set { SetValue(IsHighlightProperty, value); }
        }

        public bool ChangeContent
        {
            get { return (bool)GetValue(ChangeContentProperty); }
            set { SetValue(ChangeContentProperty, value); }
        }

        public bool IsCheckable
        {
            get { return (bool)GetValue(IsCheckableProperty); }
            set { SetValue(IsCheckableProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public int IsChecked1
        {
            get { return (int)GetValue(IsChecked1Property); }
            set { SetValue(IsChecked1Property, value); }
        }

        public int IsChecked2
        {
            get { return (int)GetValue(IsChecked2Property); }
            set { SetValue(IsChecked2Property, value); }
        }

        /// <summary>
        /// Wired to Click in the XAML. A non-checkable button leaves IsChecked alone; a checkable
        /// one flips it, which fires StyleChanged for IsChecked.
        /// </summary>
        private void OnClicked(object o, EventArgs e)
        {
            if (IsCheckable)
				IsChecked = !IsChecked;
        }
	}
}

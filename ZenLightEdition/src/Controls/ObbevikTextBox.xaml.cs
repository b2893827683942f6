/*
 * Text box that pushes its Text binding to the source either on every keystroke or only on Enter,
 * Escape and focus loss, depending on UpdateIfTextChanges. On commit it refreshes the text from
 * the source, so the box shows the value as the source now holds it. It also mirrors the current
 * selection into two bindable long properties, MinSelection as the start index and MaxSelection as
 * the end index, and applies changes to those properties back to the real selection. A private
 * flag stops the two directions of that selection sync from feeding each other.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxbeRia.Controls
{
    public partial class ObbevikTextBox : TextBox
    {

        /// <summary>
        /// True only while OnSelectionChanged writes the selection properties, so the StyleChanged
        /// callbacks it triggers do not write SelectionStart and SelectionLength back during the
        /// same update.
        /// </summary>
        private bool lockUpdateStyle;

        public ObbevikTextBox()
        {
            this.InitializeComponent();
        }

        #region "Dependency property stuff"

        /// <summary>
        /// Shared change callback for all three registered properties; it forwards the property
        /// name, and UpdateStyle ignores every name except MinSelection and MaxSelection.
        /// </summary>
        static void StyleChanged(DependencyObject d,
                                 DependencyPropertyChangedEventArgs e)
        {
            ((ObbevikTextBox)d).UpdateStyle(e.Property.Name);
        }

        /// <summary>
        /// Applies a changed selection property to the text selection.
        /// </summary>
        private void UpdateStyle(string Name)
        {
            if (lockUpdateStyle)
                return;

            // Example: binding MinSelection to 3 moves the selection start to index 3.
            if (Name == "MinSelection")
                this.SelectionStart = (int)this.MinSelection;

            // MaxSelection is an end index, not a length: MinSelection 3 and MaxSelection 8 give
            // SelectionLength 5.
            if (Name == "MaxSelection")
                this.SelectionLength = (int)this.MaxSelection - (int)this.MinSelection;
        }
        #endregion

        /// <summary>
        /// Updates the binding on Return or Escape unless it already follows every text change.
        /// </summary>
        /// <param name="e">Object that contains the key event state.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // When every text change already updates the source, the keys have nothing left to
            // commit.
            if (this.UpdateIfTextChanges)
                return;
            // Escape commits the typed text the same way Enter does; it does not restore the
            // previous source value.
            if (e.Key == Key.Return || e.Key == Key.Escape)
            {
                // UpdateSource writes the text to the bound property, then UpdateTarget reads it
                // back, so any formatting or conversion the source applies shows at once.
                var be = this.GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                    be.UpdateSource();
                be = this.GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                    be.UpdateTarget();
            }
        }

        #region "Dependency properties"
        /// <summary>
        /// Defaults to true; when true, OnTextChanged commits each edit and the Enter and Escape
        /// handling is skipped.
        /// </summary>
        public bool UpdateIfTextChanges
        {
            get { return (bool)GetValue(UpdateIfTextChangesProperty); }
            set { SetValue(UpdateIfTextChangesProperty, value); }
        }

        /// <summary>
        /// Start index of the current selection, kept in step with SelectionStart by
        /// OnSelectionChanged.
        /// </summary>
        public long MinSelection
        {
            get { return (long)GetValue(MinSelectionProperty); }
            set { SetValue(MinSelectionProperty, value); }
        }

        /// <summary>
        /// End index of the current selection, equal to MinSelection plus SelectionLength.
        /// </summary>
        public long MaxSelection
        {
            get { return (long)GetValue(MaxSelectionProperty); }
            set { SetValue(MaxSelectionProperty, value); }
        }

        public static readonly DependencyProperty MinSelectionProperty = DependencyProperty.Register("MinSelection", typeof(long),
                                                                                                     typeof(ObbevikTextBox), new UIPropertyMetadata(StyleChanged));
        public static readonly DependencyProperty MaxSelectionProperty = DependencyProperty.Register("MaxSelection", typeof(long),
                                                                                                     typeof(ObbevikTextBox), new UIPropertyMetadata(StyleChanged));
        public static readonly DependencyProperty UpdateIfTextChangesProperty = DependencyProperty.Register("UpdateIfTextChanges", typeof(bool),
                                                                                                     typeof(ObbevikTextBox), new UIPropertyMetadata(true, StyleChanged));

        #endregion
        #region "Events"

        /// <summary>
        /// Keeps the selection properties in step with the text selection.
        /// </summary>
        /// <param name="e">Object that contains the event handling state.</param>
        protected override void OnSelectionChanged(RoutedEventArgs e)
        {
            // The lock is set before either property is written, because each assignment fires
            // StyleChanged.
            lockUpdateStyle = true;
            // Example: selecting characters 2 through 5 gives SelectionStart 2 and SelectionLength
            // 4, so MinSelection becomes 2 and MaxSelection becomes 6.
            if (this.SelectionStart != this.MinSelection)
                this.MinSelection = this.SelectionStart;
            if (this.MinSelection + this.SelectionLength != this.MaxSelection)
                this.MaxSelection = this.MinSelection + this.SelectionLength;
            lockUpdateStyle = false;
            base.OnSelectionChanged(e);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Wired to both LostFocus and LostKeyboardFocus in the markup, so one focus loss can run
        /// this twice; each run commits the text and then reloads it from the source.
        /// </summary>
        private void OnTextBoxLostFocus(object sender, EventArgs e)
        {
            var be = this.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();
            be = this.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateTarget();
        }
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // When false, edits stay local until Enter, Escape or focus loss.
            if (!this.UpdateIfTextChanges)
                return;
            // Only the source is updated here, with no UpdateTarget, so the text is not reloaded
            // from the source while the user is still typing.
            var be = this.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();
        }

        #endregion
    }
}

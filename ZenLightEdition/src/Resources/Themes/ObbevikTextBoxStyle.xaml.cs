/*
 * Code-behind for an implicit TextBox style whose Loaded event setter calls SourceInitialized,
 * which attaches five handlers to each box. Pressing Enter or Escape, or losing focus, pushes the
 * text to the binding source and then reads it back, so the box shows the value the source holds.
 * TextChanged pushes on every edit for plain TextBoxes, but for a ObbevikTextBox only when
 * UpdateIfTextChanges is set, and in that case the key commit is skipped. Losing keyboard focus
 * also clears logical focus, and a double-click selects all the text.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using IxbeRia.Controls;

namespace IxbeRia.Resources.Themes
{
    /// <summary>
    /// Interaktionslogik für ObbevikTextBoxStyle.xaml
    /// </summary>
    public partial class ObbevikTextBoxStyle : ResourceDictionary
    {
        public ObbevikTextBoxStyle()
        {
            InitializeComponent();
        }

        private void SourceInitialized(System.Object sender, System.EventArgs e)
        {

            TextBox tb = sender as TextBox;

            if (tb == null)
                return;

            tb.MouseDoubleClick -= new System.Windows.Input.MouseButtonEventHandler(textBox_MouseDoubleClick);
            tb.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(textBox_LostKeyboardFocus);
            tb.LostFocus -= new System.Windows.RoutedEventHandler(textBox_LostFocus);
            tb.TextChanged -= new TextChangedEventHandler(textBox_TextChanged);
            tb.KeyDown -= new KeyEventHandler(textBox_KeyDown);

            tb.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(textBox_MouseDoubleClick);
            tb.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(textBox_LostKeyboardFocus);
            tb.LostFocus += new System.Windows.RoutedEventHandler(textBox_LostFocus);
            tb.TextChanged += new TextChangedEventHandler(textBox_TextChanged);
            tb.KeyDown += new KeyEventHandler(textBox_KeyDown);
        }

        void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox obj = sender as TextBox;

            // Escape commits in the same way as Enter; it does not restore the earlier text.
            if (e.Key == Key.Return || e.Key == Key.Escape)
            {
                if (sender is ObbevikTextBox && (sender as ObbevikTextBox).UpdateIfTextChanges)
                    return;

                var bindingExpression = obj.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                    bindingExpression.UpdateSource();

                // Reading the source back shows the converted value; for example, "1.50" typed
                // into a box bound to a double displays as "1.5".
                bindingExpression = obj.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                    bindingExpression.UpdateTarget();

                
            }

        }

        private void textBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox item = sender as TextBox;
            object scope = FocusManager.GetFocusScope(item);
            object elem = FocusManager.GetFocusedElement(scope as DependencyObject);

            // Clears focus only when this box is still the focused element of its scope. That ends
            // its logical focus and raises LostFocus, so the commit in textBox_LostFocus runs.
            if (elem == item)
                FocusManager.SetFocusedElement(scope as DependencyObject, null);
        }

        private void textBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;

            // A double-click selects the whole text instead of a single word.
            tb.SelectAll();
        }

        private void textBox_LostFocus(System.Object sender, System.EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                var bindingExpression = tb.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                    bindingExpression.UpdateSource();
            }


            tb = sender as TextBox;
            if (tb != null)
            {
                var bindingExpression = tb.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                    bindingExpression.UpdateTarget();
            }
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Plain TextBoxes pass this test and push on every change; a ObbevikTextBox stops here
            // unless UpdateIfTextChanges is true.
            if (sender is ObbevikTextBox && !(sender as ObbevikTextBox).UpdateIfTextChanges)
                return;

            var tb = sender as TextBox;
            if (tb == null)
                return;

            var bindingExpression = tb.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
                bindingExpression.UpdateSource();
        }

    }
}

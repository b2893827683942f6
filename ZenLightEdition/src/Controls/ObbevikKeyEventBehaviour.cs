/*
 * Attached behaviour that runs a command on key presses. Setting HandleKeyEvent on an element, to
 * any value, makes the element handle its KeyDown events: each one runs the element's attached
 * Command, with the KeyEventArgs as parameter, if the command can execute.
 */
using System.Windows;
using System.Windows.Input;

namespace IxbeRia.Controls
{
    public static class ObbevikKeyEventBehaviour
    {
        public static readonly DependencyProperty HandleKeyEventProperty =
            DependencyProperty.RegisterAttached("HandleKeyEvent", typeof(string), typeof(ObbevikKeyEventBehaviour),
                new PropertyMetadata(null, OnHandleKeyEventChanged));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(ObbevikKeyEventBehaviour));

        public static string GetHandleKeyEvent(DependencyObject element)
        {
            return (string)element.GetValue(HandleKeyEventProperty);
        }

        public static void SetHandleKeyEvent(DependencyObject element, string value)
        {
            element.SetValue(HandleKeyEventProperty, value);
        }

        public static ICommand GetCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(CommandProperty, value);
        }

        private static void OnHandleKeyEventChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = d as UIElement;
            if (element == null)
            {
                return;
            }

            // Removed first, so that the handler is attached once however often the value changes.
            element.KeyDown -= OnKeyDown;
            if (e.NewValue != null)
            {
                element.KeyDown += OnKeyDown;
            }
        }

        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            ICommand command = GetCommand((DependencyObject)sender);
            if (command != null && command.CanExecute(e))
            {
                command.Execute(e);
            }
        }
    }
}

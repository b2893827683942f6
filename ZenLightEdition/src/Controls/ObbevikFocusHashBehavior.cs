/*
 * Owner of the attached UniqueId, the number by which an element is known for focus handling.
 */
using System.Windows;

namespace IxbeRia.Controls
{
    public static class ObbevikFocusHashBehavior
    {
        public static readonly DependencyProperty UniqueIdProperty =
            DependencyProperty.RegisterAttached("UniqueId", typeof(int), typeof(ObbevikFocusHashBehavior));

        public static int GetUniqueId(DependencyObject element)
        {
            return (int)element.GetValue(UniqueIdProperty);
        }

        public static void SetUniqueId(DependencyObject element, int value)
        {
            element.SetValue(UniqueIdProperty, value);
        }
    }
}

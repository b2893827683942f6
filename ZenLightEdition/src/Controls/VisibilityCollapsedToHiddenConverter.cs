/*
 * Binding converter that turns Collapsed into Hidden toward the target and Hidden back into
 * Collapsed toward the source; every other Visibility passes through unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class VisibilityCollapsedToHiddenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a Visibility; the unboxing cast throws for null or any other type.
            if (((Visibility)value) == Visibility.Collapsed)
            {
                return Visibility.Hidden;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (((Visibility)value) == Visibility.Hidden)
            {
                return Visibility.Collapsed;
            }
            return value;
        }
    }
}

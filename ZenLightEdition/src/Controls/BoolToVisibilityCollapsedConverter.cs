/*
 * Turns a bool binding into Visible or Collapsed, optionally inverted by the converter parameter
 * "negate". Collapsed removes the element from layout rather than only hiding it. The reverse
 * direction passes values through unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;


namespace IxbeRia.Controls
{
    /// <summary>
    /// Converts a bool value to a Visibility value.
    /// </summary>
    public class BoolToVisibilityCollapsedConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a bool value to a Visibility value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This initial Visible is always replaced by one of the branches below.
            Visibility result = Visibility.Visible;

            // value must be a boxed bool; null or another type makes this cast throw.
            bool val = (bool)value;

            // Only the exact, case-sensitive string "negate" inverts; any other parameter is
            // ignored. For example, true with "negate" becomes false and yields Collapsed.
            if (parameter is string && parameter.ToString() == "negate")
                val = !val;

            if (val)
                result = Visibility.Visible;
            else
                result = Visibility.Collapsed;

            return result;
        }

        /// <summary>
        /// Returns the value unchanged.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}

/*
 * Adds the converter parameter to a number, for example 5 with parameter 3 gives 8; without a
 * parameter the number passes unchanged. The reverse direction subtracts it again.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class AddValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture) + ToAddend(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture) - ToAddend(parameter);
        }

        /// <summary>
        /// A parameter written in XAML arrives as a string, so it is read with the invariant
        /// culture.
        /// </summary>
        private static double ToAddend(object parameter)
        {
            return parameter == null ? 0.0 : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }
    }
}

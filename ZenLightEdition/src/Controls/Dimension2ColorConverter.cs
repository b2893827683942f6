/*
 * Shows the size of an image dimension as text. The converter parameter names the dimension (50 to
 * 53 for X, Y, Z and T) and does not change the text. The reverse direction passes values through
 * unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class Dimension2ColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToString(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

/*
 * Binding converter that turns an integer index into a flag: false for index 0 and true for every
 * other index, including negative ones. ConvertBack returns its input unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class IndexToDrawBorderPointsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value passes through as null. Any other value that is not a boxed int throws
            // InvalidCastException on the unboxing below.
            if (value == null)
                return null;
            int index = (int)value;
            if (index == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}

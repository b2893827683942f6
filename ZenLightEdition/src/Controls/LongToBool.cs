/*
 * Converts a long flag to a check state and back: any value other than 0 is true, and true is
 * written back as 1. A value that is not a number gives false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenlelio.IM.AIM.Converter
{
    public class LongToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IConvertible && System.Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? 1L : 0L;
        }
    }
}

/*
 * Turns a size into a width that grows with it: the value plus MinWidth less ReduceMinWidthBy. For
 * example, MinWidth 90 and ReduceMinWidthBy 72 make a height of 28 a width of 46. The reverse
 * direction undoes this.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class ZoomConverter : IValueConverter
    {
        public double MinWidth { get; set; }

        public double ReduceMinWidthBy { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture) + MinWidth - ReduceMinWidthBy;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture) - MinWidth + ReduceMinWidthBy;
        }
    }
}

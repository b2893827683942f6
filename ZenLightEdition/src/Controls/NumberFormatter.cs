/*
 * Formats a number for display with the format string passed as the parameter, and reads edited
 * text back as a double in en-US notation.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
	public class NumberFormatter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
            // Values that cannot become a double are shown as they are.
            try{ return System.Convert.ToDouble(value).ToString(parameter as string, new System.Globalization.CultureInfo("en-US")); }
            catch { }
            return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double val = 0;
            // Text that cannot be parsed gives null.
            if (Double.TryParse(value.ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("en-US"), out val))
                return val;
            return null;
		}

	}
}

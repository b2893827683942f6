/*
 * Formats a bound double as text using en-US number rules, taking a string binding parameter as
 * the format and F1 otherwise.
 */
using System;
using System.Windows.Data;


namespace IxbeRia.Controls
{
    public class DoubleToStringConverter : System.Windows.Data.IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            string sValue;

            try
            {
                // A string parameter such as "F3" formats 2.5 as "2.500".
                if (parameter is string)
                {
                    string sFormatString = parameter.ToString();

                    double dv = (double)value;
                    sValue = dv.ToString(sFormatString, new System.Globalization.CultureInfo("en-US")); 
                }
                else
                {
                    sValue = ((double)value).ToString("F1", new System.Globalization.CultureInfo("en-US"));
                }

                return sValue;
            }
            catch
            {
                // just return input value
            }

            // Reached when the cast or the formatting throws, for example on a boxed int, a null
            // or a bad format string; the input then comes back unchanged.
            return value;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}

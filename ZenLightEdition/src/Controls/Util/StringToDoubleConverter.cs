/*
 * Converts text to a double by always parsing with en-US rules, so '.' is the decimal separator
 * whatever the UI culture. Null, empty, non-string or unparsable input yields 0.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace IxbeRia.Controls.Util
{
    /// <summary>
    /// implementierung eines ValueConverters von string nach double.
    /// Der string hat als Dezimalzetrenner „.“
    /// </summary>
    public class StringToDoubleConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            try
            {
                string tempString = null;
                double doubleValue = 0;

                if (value is string)
                {
                    tempString = (string)value;
                }

                if (!String.IsNullOrEmpty(tempString))
                {
                    // en-US also accepts ',' as a thousands separator, so '1,5' parses to 15,
                    // while '1.5' gives 1.5.
                    doubleValue = double.Parse(tempString, new CultureInfo("en-US"));
                }

                return doubleValue;
            }
            catch
            {
            }


            return 0.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Formats with en-US rules, matching Convert, rather than the current thread culture or
            // the culture argument.
            return System.Convert.ToString(value, new CultureInfo("en-US"));
        }

        #endregion
    }
}

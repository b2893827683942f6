/*
 * Maps a numeric progress value to a ProgressBar IsIndeterminate flag, so the bar shows
 * indeterminate motion until real progress arrives. The reverse direction passes the value through
 * untouched.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace IxbeRia.Controls
{

    /// <summary>
    /// To use the isindeterminate field of the progressbar,
    /// this will convert the double value to the according bool value.
    /// </summary>
    public class DoubleToProgressConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Returns true (indeterminate) while the double value is not greater than zero.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be a boxed double; an int, null or any other type makes this unboxing
            // cast throw.
            double dParam = (double)value;

            // The small epsilon treats tiny residues as no progress. For example, 0.5 gives false
            // (determinate), while 0, negative values and 1e-7 all give true.
            if (dParam > 0.000001)
                return false;
            else
                return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion
    } // class DoubleToProgressConverter

} // namespace IxbeRia.Controls

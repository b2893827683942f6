/*
 * Inverts either a Visibility or a bool in both binding directions using the same logic, since
 * negating a bool twice gives it back. Input of any other type, or null, falls into the catch and
 * is returned unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;


namespace IxbeRia.Controls
{

    /// <summary>
    /// Negates a bool or Visibility value.
    /// </summary>
    public class BoolNegationConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Convert value
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is Visibility)
                {
                    Visibility visibility = (Visibility)value;

                    // Only Visible maps to Collapsed; both Hidden and Collapsed map to Visible.
                    if (visibility == Visibility.Visible)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }
                else
                {
                    // Unboxing anything that isn't a bool throws here, and the empty catch below
                    // turns that into the pass-through return.
                    bool boolean = (bool)value;
                    return !boolean;
                }
            }
            catch
            {
            }
            // Reached only after a failed cast; a string or null value, for example, comes back as
            // given.
            return value;
        }

        /// <summary>
        /// Mirrors Convert exactly: Visible becomes Collapsed, any other Visibility becomes
        /// Visible, bools are negated, and other input is returned as is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is Visibility)
                {
                    Visibility visibility = (Visibility)value;

                    if (visibility == Visibility.Visible)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }
                else
                {
                    bool boolean = (bool)value;
                    return !boolean;
                }
            }
            catch
            {
            }
            return value;

        }

        #endregion
    }
}

/*
 * Value converter that maps null to Collapsed and every other value, including zero or false, to
 * Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
  public class ObjectToVisibleCollapsedConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only null hides the target; targetType, parameter and culture are ignored.
            return (value == null ? Visibility.Collapsed : Visibility.Visible);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value; 
        }
        #endregion
    }
}

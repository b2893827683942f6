/*
 * Shows the resize bar of a tool area column from the column's PanelIndex read as a flag: any
 * index other than 0 gives Visible, so every column but the first has the bar, and 0 or null gives
 * Collapsed. The reverse direction passes values through unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class ToolAreaBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool show = value != null && System.Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            return show ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

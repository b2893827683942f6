/*
 * Maps a draw-mode index to a CurveDrawModeEnum value for WPF bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class IndexToDrawModeConverter : IValueConverter
    {

#region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // A null value yields null; any other value must be a boxed int. Indices 0 and 1 both
            // map to Polyline, 2 maps to Spline, and every other number, such as 3 or -1, maps to
            // Pixel.
            int index = (int)value;

            switch (index)
            {
                case 0:
                    {
                        return CurveDrawModeEnum.Polyline;
                    }
                case 1:
                    {
                        return CurveDrawModeEnum.Polyline;
                    }
                case 2:
                    {
                        return CurveDrawModeEnum.Spline;
                    }
                default:
                    {
                        return CurveDrawModeEnum.Pixel;
                    }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

#endregion
    }
}

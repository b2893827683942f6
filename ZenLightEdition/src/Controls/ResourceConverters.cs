/*
 * Converters that the shared resource dictionaries offer under the keys the XAML uses:
 * NullToVisibleConverter (NotNullNeg) shows an element only while the value is null;
 * NegatedBoolToVisibilityConverter shows it while a bool is false; AndMultiConverter and
 * OrConverter combine bools or Visibility values into a bool or a Visibility, as the target needs;
 * GtConverter gives the greater of the value and the parameter; StringToVisibilityConverter shows
 * an element for a non-empty string; HSVColorConverter builds a colour from hue (degrees),
 * saturation and value (0 to 1) and an optional alpha (0 to 255); ZColorToWpfColorConverter turns
 * a System.Drawing colour or an ARGB number into a WPF colour. Both give a brush where the target
 * takes one.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public class NullToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class NegatedBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A bool is passed to BoolToVisibilityCollapsedConverter with "negate" in place of the
            // caller's parameter. Any other value, null included, gives Visible without that call.
            return value is bool ? new BoolToVisibilityCollapsedConverter().Convert(value, targetType, "negate", culture) : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class AndMultiConverter : IMultiValueConverter
    {
        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // All on an empty array is true, so a binding with no inputs gives true or Visible.
            return ToTarget(values.All(IsTrue), targetType);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // ConvertBack returns one DoNothing per target type, so no source of the multi-binding
            // is written back.
            return targetTypes.Select(t => Binding.DoNothing).ToArray();
        }

        protected static bool IsTrue(object value)
        {
            // Only a true bool or Visibility.Visible counts. Hidden, Collapsed, null, strings and
            // UnsetValue all count as false.
            return (value is bool && (bool)value) || (value is Visibility && (Visibility)value == Visibility.Visible);
        }

        protected static object ToTarget(bool result, Type targetType)
        {
            // Only a target of exactly Visibility gets Visible or Collapsed. Any other target,
            // object included, gets the boxed bool.
            if (targetType == typeof(Visibility))
            {
                return result ? Visibility.Visible : Visibility.Collapsed;
            }
            return result;
        }
    }

    public class OrConverter : AndMultiConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any on an empty array is false, so with no inputs this gives false or Collapsed, the
            // opposite of AndMultiConverter.
            return ToTarget(values.Any(IsTrue), targetType);
        }
    }

    public class GtConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is read with the invariant culture, so "20.5" parses the same in every
            // locale. A null parameter converts to 0.
            double limit = System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            // Only a boxed double can win: value 30.0 with parameter "20" gives 30, while 12.5, an
            // int 30 or null gives 20.
            return value is double && (double)value > limit ? (double)value : limit;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class StringToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string casts to null and is treated like an empty string.
            return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    public class HSVColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is not IConvertible, so any null input returns UnsetValue and the binding uses
            // its fallback.
            if (values.Length < 3 || values.Any(v => !(v is IConvertible)))
            {
                return DependencyProperty.UnsetValue;
            }
            double hue = System.Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
            double saturation = System.Convert.ToDouble(values[1], CultureInfo.InvariantCulture);
            double brightness = System.Convert.ToDouble(values[2], CultureInfo.InvariantCulture);
            // ToByte throws when the alpha is outside 0 to 255.
            byte alpha = values.Length > 3 ? System.Convert.ToByte(values[3], CultureInfo.InvariantCulture) : (byte)255;

            // The hue is wrapped into 0 to 360 before it is split into 60-degree sectors. For
            // example, -30 becomes 330, giving sector 5.5.
            double sector = ((hue % 360 + 360) % 360) / 60;
            double fraction = sector - Math.Floor(sector);
            double p = brightness * (1 - saturation);
            // q falls and t rises across a sector as fraction goes from 0 to 1; p is the floor
            // shared by both.
            double q = brightness * (1 - saturation * fraction);
            double t = brightness * (1 - saturation * (1 - fraction));
            double[][] rgb = {
                new[] { brightness, t, p }, new[] { q, brightness, p }, new[] { p, brightness, t },
                new[] { p, q, brightness }, new[] { t, p, brightness }, new[] { brightness, p, q } };
            // The sector is below 6 after the wrap, so the index is 0 to 5. For hue 330,
            // saturation 1 and value 1: p is 0 and q is 0.5, so row 5 gives {1, 0, 0.5}.
            double[] c = rgb[(int)sector];
            // Adding 0.5 before the byte cast rounds to the nearest value, so 0.5 becomes 128 and
            // the example gives R 255, G 0, B 128.
            return ZColorToWpfColorConverter.ForTarget(Color.FromArgb(alpha, (byte)(255 * c[0] + 0.5), (byte)(255 * c[1] + 0.5), (byte)(255 * c[2] + 0.5)), targetType);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return targetTypes.Select(t => Binding.DoNothing).ToArray();
        }
    }

    public class ZColorToWpfColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color color;
            if (value is System.Drawing.Color)
            {
                System.Drawing.Color drawingColor = (System.Drawing.Color)value;
                color = Color.FromArgb(drawingColor.A, drawingColor.R, drawingColor.G, drawingColor.B);
            }
            else if (value is int || value is uint || value is long)
            {
                // Going through Int64 accepts int, uint and long alike, and the unchecked cast
                // keeps the low 32 bits. An int of -1 becomes 0xFFFFFFFF, which is opaque white.
                uint argb = unchecked((uint)System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
                // Each shift moves one channel into the low byte, and the byte cast drops the
                // rest. 0xFF00FF00 gives A 255, R 0, G 255, B 0.
                color = Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
            }
            else
            {
                // Strings, WPF colours and every other type are not converted.
                return DependencyProperty.UnsetValue;
            }
            return ForTarget(color, targetType);
        }

        /// <summary>
        /// The colour itself, or a brush of it where the target takes a brush.
        /// </summary>
        internal static object ForTarget(Color color, Type targetType)
        {
            // A target of Brush or any subclass gets a new SolidColorBrush on each call. A target
            // of Color or object gets the boxed Color.
            return typeof(Brush).IsAssignableFrom(targetType) ? new SolidColorBrush(color) : (object)color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}

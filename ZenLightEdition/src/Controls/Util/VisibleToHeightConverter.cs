/*
 * Maps a Visibility to a height: Visible gives the length parsed from VisibleHeight, any other
 * visibility gives zero.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls.Util
{
    public class VisibleToHeightConverter : UIElement, IValueConverter
    {
        private string visibleHeight;



        public string VisibleHeight
        {
            get { return visibleHeight; }
            set { visibleHeight = value; }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A value that is not a Visibility fails this cast and is returned unchanged by
                // the fallback below.
                Visibility visible = (Visibility)value;

                if (visible == Visibility.Visible)
                {
                    LengthConverter lengthConverter = new LengthConverter();
                    // Parsed as a WPF length string, so "Auto" gives NaN and "1in" gives 96; a
                    // string that cannot be parsed throws and the original value is returned.
                    return lengthConverter.ConvertFromString(visibleHeight);
                }
                else
                {
                    return 0d;
                }
            }
            catch
            { }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

    }
}

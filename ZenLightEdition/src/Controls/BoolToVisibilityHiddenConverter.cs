/*
 * Binding converter that maps a bool to Visible or Hidden, never Collapsed, so a hidden element
 * keeps its layout space. The converter parameter "negate" flips the mapping.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    public class BoolToVisibilityHiddenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility aVisibility = Visibility.Visible;
            // The value must be a bool; the unboxing cast throws for null or any other type.
            bool aTest = (bool)value;

            if ((parameter is string) && parameter.ToString() == "negate")
            {
                // Invert boolean if negation was requested by "negate" in parameter.
                aTest = !aTest;
            }

            if (aTest)
                aVisibility = Visibility.Visible;
            else
                aVisibility = Visibility.Hidden;
            return aVisibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hands the Visibility back unchanged; no conversion to bool takes place.
            return value;
        }
    }
}

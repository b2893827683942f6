/*
 * Three one-way binding converters. The first maps a Visibility to a length taken from one of two
 * string properties, the second turns an int into a fixed-point format string, and the third turns
 * an int precision into a step size. Each one returns a fallback when the input has the wrong
 * type, and ConvertBack hands the value back unchanged. None of them reads the converter parameter
 * or the culture.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxbeRia.Controls
{
    /// <summary>
    /// interesting information is here
    /// http://stackoverflow.com/questions/553503/wpf-style-datatrigger-with-value-converter-returns-always-true
    /// Value Converter, converts visibility into an integer value
    /// 
    /// <Trigger Property="Visibility" Value="Visible">
    ///        Setter Property="TextBlock.MinWidth" Value="{Binding RelativeSource={x:Static RelativeSource.Self}
    ///                    ,Mode=OneWay,Path="Visibility",Converter={StaticResource visibilityToIntConverter},ConverterParameter=42}"/>
    /// </Trigger>
    /// 
    /// </summary>
    public class VisibleToIntConverter : UIElement, IValueConverter
    {
        /// <summary>
        /// Length text used when the bound value is Visible. It is parsed by LengthConverter, so
        /// plain numbers and WPF length strings such as "Auto" or "2cm" yield a double in
        /// device-independent pixels.
        /// </summary>
        private string visibleInt;
        /// <summary>
        /// Length text used for every value other than Visible, which means Hidden as well as
        /// Collapsed.
        /// </summary>
        private string collapsedInt;

        /// <summary>
        /// Gets or sets the visible int.
        /// </summary>
        /// <value>The visible int.</value>
        public string VisibleInt
        {
            get { return visibleInt; }
            set { visibleInt = value; }
        }

        /// <summary>
        /// Gets or sets the collapsed int.
        /// </summary>
        /// <value>The collapsed int.</value>
        public string CollapsedInt
        {
            get { return collapsedInt; }
            set { collapsedInt = value; }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType
                , object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The cast throws when the bound value is not a Visibility, and parsing throws on
                // text LengthConverter rejects. The catch then returns the original value
                // unchanged. Example: Visible with VisibleInt "42" returns 42.0.
                Visibility visibility = (Visibility)value;
                if (visibility == Visibility.Visible)
                {
                    LengthConverter l_converter = new LengthConverter();
                    return l_converter.ConvertFromString(visibleInt);
                }
                else
                {
                    LengthConverter l_converter = new LengthConverter();
                    return l_converter.ConvertFromString(collapsedInt);
                }
            }
            catch { }
            return value;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType
                , object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the target value as it is, so a two-way binding writes it back unconverted.
            return value;
        }
    }

    /// <summary>
    /// Value Int to format string converter
    /// example ValueFormatString="{Binding Path=Precision
    ///             ,Converter={StaticResource ToValueFormatConverter}}">
    /// returns "F0", "F1", and all needed values
    /// </summary>
    public class IntToValueFormatConverter : UIElement, IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Unboxing needs a boxed int exactly; a long, double or string throws and falls
                // back to "F0". Example: 2 gives "F2", which formats 3.14159 as "3.14".
                return String.Format("F{0}", (int)value); 
            }
            catch { }
            return "F0";
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }

    /// <summary>
    /// Int to value Step converter
    /// example Step="{Binding Path=Precision
    ///             ,Converter={StaticResource ToCurveValueStepConverter}}">
    /// returns F: 1 E+0, 1E-2 ...
    /// </summary>
    public class IntPrecisionToStepConverter : UIElement, IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Positive precision p gives 10^-p, for example 3 gives 0.001. Zero, negative or
                // non-int input gives a step of 1.0.
                if((int) value > 0)
                {
                    return Math.Pow(10.0, -(int)value);
                }
                else
                {
                    return 1.0;
                }
            }
            catch { }
            return 1.0;
        }

        /// <summary>
        /// Converts the value back.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }

}

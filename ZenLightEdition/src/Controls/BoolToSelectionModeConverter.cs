/*
 * Value converter that turns a bool into a ListBox-style SelectionMode, so one boolean setting can
 * switch a list between single and multiple selection.
 */
namespace IxbeRia.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Controls;

    /// <summary>
    /// Stateless, so one instance can be shared by many bindings.
    /// </summary>
    public class BoolToSelectionModeConverter : IValueConverter
    {
        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The <see cref="Type"/> of data expected by the target dependency property.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// The value to be passed to the target dependency property.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs a real bool: a null value throws NullReferenceException and any other
            // type throws InvalidCastException.
            bool b = (bool)value;

            // True maps to Multiple; false maps to Single.
            if (b == true)
                return SelectionMode.Multiple;

            return SelectionMode.Single;
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object. This method is called only in <see cref="F:System.Windows.Data.BindingMode.TwoWay"/> bindings.
        /// </summary>
        /// <param name="value">The target data being passed to the source.</param>
        /// <param name="targetType">The <see cref="Type"/> of data expected by the source object.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// The value to be passed to the source object.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Passes the incoming value back as it is, with no mapping from SelectionMode to bool.
            return value;
        }
    }
}

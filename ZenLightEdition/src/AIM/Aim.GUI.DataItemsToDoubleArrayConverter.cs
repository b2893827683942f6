/*
 * Two-way WPF value converter between a DataItems list and an ObservableCollection<double> of
 * their DoubleValue readings. Convert remembers its source list in a field, and ConvertBack writes
 * changed numbers into that remembered list, so ConvertBack acts on whichever list this instance
 * converted last.
 */
using System;
using System.Windows;
using System.Windows.Data;
using IxbeRia.AIM;
using System.Collections.ObjectModel;

namespace IxbeRia.AIM
{
    /// <summary>
    /// This class is used to convert data item into double array
    /// </summary>
    public class DataItemsToDoubleArrayConverter : DependencyObject, IValueConverter
    {

        private DataItems dataItems;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A value that is not DataItems throws on this cast; the catch swallows it and the
                // value comes back unchanged.
                DataItems paDataItems = (DataItems)value;

                // Stored before the null check, so a null source also clears the remembered list.
                dataItems = paDataItems;
                if (paDataItems != null)
                {
                    ObservableCollection<double> targetArray = new ObservableCollection<double>();
                    for (int i = 0; i < paDataItems.Count; i++)
                    {
                        targetArray.Add(paDataItems[i].DoubleValue);
                    }

                    return targetArray;
                }
            }
            catch
            {
                // Do nothing
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ObservableCollection<double> doubleArray = (ObservableCollection<double>)value;
            DataItems dataItems = this.dataItems;

            if (doubleArray == null)
            {
                return dataItems;
            }

            if (dataItems != null)
            {
                // Only the shorter length is walked, and an item is written only when it differs
                // by more than 1e-50; e.g. items 1.0, 2.0 with array 1.0, 2.5, 3.0 write 2.5 to
                // item 1 and ignore 3.0.
                for (int i = 0; i < doubleArray.Count && i < dataItems.Count; i++)
                {
                    if (Math.Abs(dataItems[i].DoubleValue - doubleArray[i]) > 1e-50)
                    {
                        dataItems[i].DoubleValue = doubleArray[i];
                    }
                }
            }

            return dataItems;
        }
    }
}

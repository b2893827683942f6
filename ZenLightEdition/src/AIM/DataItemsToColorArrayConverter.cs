/*
 * One-way binding converter that turns a DataItems list into a new ObservableCollection holding
 * each item's ColorBrush in the same order. For example, three items give three brushes.
 * ConvertBack returns its input unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Collections.ObjectModel;

namespace IxbeRia.AIM
{
    public class DataItemsToColorArrayConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Keeps the last value passed to Convert, even when that value is null.
        /// </summary>
        DataItems dataItems;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any failure, such as a value that is not DataItems, is swallowed, and the original
            // value is returned instead of a brush list.
            try
            {
                DataItems items = (DataItems)value;
                dataItems = items;

                if (items != null)
                {
                    ObservableCollection<System.Windows.Media.Brush> ret = new ObservableCollection<System.Windows.Media.Brush>();
                    for (int i = 0; i < items.Count; ++i)
                    {
                        ret.Add(items[i].ColorBrush);
                    }
                    return ret;
                }
            }
            catch { }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}

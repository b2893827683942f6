/*
 * Completes the partial FcsViewerInterop class and adds two binding converters between Visibility,
 * bool and int values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZenLightEditionFcsViewer.Interop;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for FcsViewerInterop.xaml
    /// </summary>
    public partial class FcsViewerInterop : ContentControl
    {
    }
	
}
namespace IxbeRia.Controls
{
	using System.Windows.Data;
	using System.Windows;
	using System;
	using System.Globalization;
	
	/// <summary>
	/// Hidden and Collapsed both give false; ConvertBack turns false into Collapsed, so Hidden does
	/// not survive a round trip. A value that is not a Visibility fails the cast.
	/// </summary>
	public class VisibilityToBoolConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			Visibility visibility = (Visibility)value;

			if (visibility == Visibility.Collapsed || visibility == Visibility.Hidden)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			bool isVisible = (bool)value;
			if (isVisible)
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}
		}
	}
	
	/// <summary>
	/// Only counts above 1 are shown: 2 gives Visible, while 1, 0 or negatives give Collapsed.
	/// ConvertBack returns its input unchanged.
	/// </summary>
	public class IntToVisibilityCollapsedConverter : IValueConverter
	{
			public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
					Visibility isVisible = Visibility.Visible;
					int minimum = 1;
					bool passed = (int)value > minimum;
					
					if(passed == true)
					{
						isVisible = Visibility.Visible;
					}
					else
					{
						isVisible = Visibility.Collapsed;
					}
					
					return isVisible;
			}

			public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				return value;
			}
	}
	
}

/*
 * An items control that adds one setting, CurveDrawMode, a dependency property defaulting to
 * Polyline that can be bound or styled like any other WPF property.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
	public class CurveItemsControl : ItemsControl
	{
		public static readonly DependencyProperty CurveDrawModeProperty =
					DependencyProperty.Register("CurveDrawMode",
																			typeof(CurveDrawModeEnum), typeof(CurveItemsControl),
																			new UIPropertyMetadata(CurveDrawModeEnum.Polyline));

		public CurveDrawModeEnum CurveDrawMode
		{
			get
			{
				return (CurveDrawModeEnum)GetValue(CurveDrawModeProperty);
			}
			set
			{
				SetValue(CurveDrawModeProperty, value);
			}
		}
	}
}

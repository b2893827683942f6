/*
 * Extends ToggleButton so that, right after every check or uncheck, IsChecked is re-read from its
 * binding source. If the source did not take the new value, the button returns to whatever the
 * source holds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxbeRia.Controls
{
	public partial class ObbevikToggleButtonControl : ToggleButton
	{
		#region Constructors
		public ObbevikToggleButtonControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Bindings
		/// <summary>
		/// solution based on VS2010/C# with WPF 4.0
		/// </summary>
		protected override void OnChecked(RoutedEventArgs e)
		{
			base.OnChecked(e);
			// 1. second chance for updating the binding, if the event at the target was not triggered
			// 2. first chance for updating the binding, if the event at the source was not triggered      
			System.Windows.Data.BindingExpression be = GetBindingExpression(ObbevikToggleButtonControl.IsCheckedProperty);
			// When IsChecked has no binding the expression is null, and the button then behaves
			// like a plain ToggleButton.
			if (be != null)
			{
				// If the source holds the opposite value, this sets IsChecked back and raises the
				// other handler. That handler re-reads the same source value and changes nothing,
				// so the cycle ends.
				be.UpdateTarget();
			}
		}
		/// <summary>
		/// solution based on VS2010/C# with WPF 4.0
		/// </summary>
		protected override void OnUnchecked(RoutedEventArgs e)
		{
			base.OnUnchecked(e);
			// 1. second chance for updating the binding, if the event at the target was not triggered
			// 2. first chance for updating the binding, if the event at the source was not triggered      
			System.Windows.Data.BindingExpression be = GetBindingExpression(ObbevikToggleButtonControl.IsCheckedProperty);
			if (be != null)
			{
				be.UpdateTarget();
			}
		}
		#endregion
	}
}

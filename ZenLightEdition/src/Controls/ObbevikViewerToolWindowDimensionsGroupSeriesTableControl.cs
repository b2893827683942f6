/*
 * The table control of the dimensions tool window for group series; ButtonsEnabled tells whether
 * its buttons can be used.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public class ObbevikViewerToolWindowDimensionsGroupSeriesTableControl : UserControl
    {
        public static readonly DependencyProperty ButtonsEnabledProperty =
            DependencyProperty.Register("ButtonsEnabled", typeof(bool), typeof(ObbevikViewerToolWindowDimensionsGroupSeriesTableControl));

        public bool ButtonsEnabled
        {
            get { return (bool)GetValue(ButtonsEnabledProperty); }
            set { SetValue(ButtonsEnabledProperty, value); }
        }
    }
}

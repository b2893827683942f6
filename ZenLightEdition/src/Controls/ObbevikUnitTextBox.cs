/*
 * A text box for a value with a unit; ObbevikUnitColor is the brush a style can give the unit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public class ObbevikUnitTextBox : TextBox
    {
        public static readonly DependencyProperty ObbevikUnitColorProperty =
            DependencyProperty.Register("ObbevikUnitColor", typeof(Brush), typeof(ObbevikUnitTextBox));

        public Brush ObbevikUnitColor
        {
            get { return (Brush)GetValue(ObbevikUnitColorProperty); }
            set { SetValue(ObbevikUnitColorProperty, value); }
        }
    }
}

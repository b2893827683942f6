/*
 * Converters that data bindings use to show stored values as small controls and to switch value
 * kinds. The two shape converters turn a shape code or a shape name into a new drawing-tool icon,
 * sized 36 by 24 and centered. IntToBoolConverter maps an integer flag to a check state and back,
 * and DoubleToScaleTransformConverter turns one zoom factor into an even scale. Each Convert call
 * builds its result from the value alone, so no state is shared between bindings, and the shape
 * converters are one-way.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using IxbeRia.Resources.Icons;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Compares the unboxed code against Shape enumeration values and creates a new icon on every
    /// call, which matters because one element can sit in only one place in the visual tree.
    /// </summary>
    public class IntToShapeConverter : System.Windows.Data.IValueConverter
    {   // added to convert the static values to shapes
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null binding value gives an empty string, so the bound content shows nothing
            // instead of an icon.
            if (value == null)
            {   // return empty on null
                return "";
            }
            // A NaN double returns the text "NaN" before the integer switch is reached.
            if (value is double)
            {
                if (Double.IsNaN((double)value))
                {
                    return "NaN";
                }
                value = (int)(double)value;
            }
            UserControl shape = null;
            // A code that matches no case leaves shape null, and null is what the converter then
            // returns.
            switch ((int)value)
            {
                case (int)Shape.SelectShape:
                    shape = new OverlaySelect();
                    break;
                case (int)Shape.TextShape:
                    shape = new OverlayText();
                    break;
                case (int)Shape.LineShape:
                    shape = new OverlayLine();
                    break;
                case (int)Shape.ScalebarShape:
                    shape = new OverlayScaleBar();
                    break;
                case (int)Shape.AngleShape:
                    shape = new OverlayAngle();
                    break;
                case (int)Shape.RectShape:
                    shape = new OverlayRectangle();
                    break;
                case (int)Shape.EllipseShape:
                    shape = new OverlayEllipse();
                    break;
                case (int)Shape.CircleShape:
                    shape = new OverlayCircle();
                    break;
                case (int)Shape.OpenPolygonShape:
                    shape = new OverlayOpenPolyline();
                    break;
                case (int)Shape.ClosedPolygonShape:
                    shape = new OverlayClosedPolyline();
                    break;
                case (int)Shape.ArrowPolyline:  // arrow
                    shape = new OverlayArrowPolyline();
                    break;
                case (int)Shape.OpenBezierCurveShape:
                    shape = new OverlayOpenBezier();
                    break;
                case (int)Shape.ClosedBezierCurveShape:
                    shape = new OverlayClosedBezier();
                    break;
                case (int)Shape.ArrowBezier:
                    shape = new OverlayArrowBezier();
                    break;
                case (int)Shape.ArrowShape:
                    shape = new OverlayArrow();
                    break;
                case (int)Shape.ClosedArrowShape:
                    shape = new OverlayClosedArrow();
                    break;
                case (int)Shape.PaletteShape:
                    shape = new OverlayPalette();
                    break;
                case (int)Shape.Circle3ptsShape:
                    shape = new Overlay3PointCircle();
                    break;
                case (int)Shape.HorizontalRangeShape:
                    shape = new OverlayHorizontalRange();
                    break;
                case (int)Shape.VerticalRangeShape:
                    shape = new OverlayVerticalRange();
                    break;
                case (int)Shape.CrossShape:
                    shape = new OverlayCross();
                    break;
                case (int)Shape.PrismShape:
                    shape = new OverlayPrism();
                    break;
                case (int)Shape.CylinderShape:
                    shape = new OverlayCylinder();
                    break;
                case (int)Shape.CuboidShape:
                    shape = new OverlayCuboid();
                    break;
                case (int)Shape.EllipseCylinderShape:
                    shape = new OverlayEllipseCylinder();
                    break;
                case (int)Shape.BezierCylinderShape:
                    shape = new OverlayBezierCylinder();
                    break;
            }
            // Only a created icon is resized; setting Style to null stops an implicit style from
            // the surrounding resources from being applied to it.
            if (shape != null)
            {   // scale the shapes
                shape.Width = 36;
                shape.Height = 24;
                shape.HorizontalAlignment = HorizontalAlignment.Center;
                shape.VerticalAlignment = VerticalAlignment.Center;
                shape.Style = null;
            }
            return shape;
        }

        /// <summary>
        /// No icon is mapped back to a code; the value is handed back as it came.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // do not convert back
            return value;
        }
    }

    /// <summary>
    /// Works from shape names instead of codes and knows only seven outline shapes; every other
    /// string is shown as text.
    /// </summary>
    public class StringToShapeConverter : System.Windows.Data.IValueConverter
    {   // added to convert the static values to shapes
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {   // return empty on null
                return "";
            }
            // Declared as Control rather than UserControl so it can hold either an icon or the
            // fallback TextBox.
            Control shape = null;
            // The match is exact and case-sensitive, so "rectangle" or "Open Polyline" match no
            // case.
            switch ((string)value)
            {
                case "Rectangle":
                    shape = new OverlayRectangle();
                    break;
                case "Ellipse":
                    shape = new OverlayEllipse();
                    break;
                case "Circle":
                    shape = new OverlayCircle();
                    break;
                case "Open Poly-Line":
                    shape = new OverlayOpenPolyline();
                    break;
                case "Closed Poly-Line":
                    shape = new OverlayClosedPolyline();
                    break;
                case "Open Bezier":
                    shape = new OverlayOpenBezier();
                    break;
                case "Closed Bezier":
                    shape = new OverlayClosedBezier();
                    break;
            }
            // An unmatched name such as "Cross" becomes a TextBox showing the word Cross, so shape
            // is never null past this point.
            if (shape == null)
            {
                shape = new TextBox();
                (shape as TextBox).Text = (string)value;
            }
            // The 36 by 24 sizing therefore also applies to the fallback text box.
            if (shape != null)
            {   // scale the shapes
                shape.Width = 36;
                shape.Height = 24;
                shape.HorizontalAlignment = HorizontalAlignment.Center;
                shape.VerticalAlignment = VerticalAlignment.Center;
                shape.Style = null;
            }
            return shape;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // do not convert back
            return value;
        }
    }

    /// <summary>
    /// Zero means false and every other integer means true, so 3 and -1 both give true; since
    /// ConvertBack writes only 0 or 1, a stored 3 that goes through a checkbox round trip comes
    /// back as 1.
    /// </summary>
    public class IntToBoolConverter : UIElement, System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws for anything that is not a boxed int, such as null, a long
            // or a string, and the empty catch turns that into false.
            try
            {
                int testValue = (int)value;
                if (testValue == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// A value that is not a boxed bool, null included, ends in the catch and gives 0.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                bool testValue = (bool)value;
                if (testValue == true)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
            }
            return 0;
        }
    }

    /// <summary>
    /// Uses the bound double as both the X and Y factor, so 2.0 doubles width and height and 0.5
    /// halves them.
    /// </summary>
    public class DoubleToScaleTransformConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double; an int or null makes the cast throw.
            return new ScaleTransform((double)value, (double)value);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only ScaleX is recovered, so a transform with ScaleX 2 and ScaleY 3 gives back 2;
            // anything that is not a ScaleTransform gives null.
            ScaleTransform result = value as ScaleTransform;
            if (result == null)
            {
                return null;
            }
            return result.ScaleX;
        }
    }

}

/*
 * Draws a tone curve on a canvas and turns drags on its handles back into Brightness, Contrast and
 * Gamma. Brightness and Contrast are percentages. DrawPolygon maps them to the slope and intercept
 * of a line, clamps the line to [0, 1], raises it to the Gamma power, stores five handle positions
 * in Points and draws a refined polyline. On button down the handler picks the nearest handle. On
 * each move it solves for new property values from the pointer and the stored Points, sets them
 * and redraws. Points holds values only after a DrawPolygon call, and dragPoint both marks a drag
 * and holds back redraws caused by property changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using IxbeRia.BusinessObjects;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimBrightnessContrastGamma.xaml
    /// </summary>
    public partial class AimBrightnessContrastGamma : UserControl
    {
        /// <summary>
        /// Five handles in unit coordinates (0 to 1, Y upward), rewritten by every DrawPolygon.
        /// Points 0 and 4 are where the rising part of the line starts and ends, and 1 to 3 sit at
        /// quarter steps between them. The mouse handlers read them as they were last drawn.
        /// </summary>
        Point[] Points = new Point[5];
        public double Brightness
        {
            get { return (double)GetValue(BrightnessProperty); }
            set { SetValue(BrightnessProperty, value); }
        }

        public double Contrast
        {
            get { return (double)GetValue(ContrastProperty); }
            set { SetValue(ContrastProperty, value); }
        }

        /// <summary>
        /// Exponent applied after the line. The code keeps it above 0, and a drag on an inner
        /// handle only accepts a result from 0.01 to 100.
        /// </summary>
        public double Gamma
        {
            get { return (double)GetValue(GammaProperty); }
            set { SetValue(GammaProperty, value); }
        }

        public Brush Color
        {
            get { return (Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Handles are drawn and drags accepted only while this is true.
        /// </summary>
        public bool Editable
        {
            get { return (bool)GetValue(EditableProperty); }
            set { SetValue(EditableProperty, value); }
        }

        /// <summary>
        /// Inset in pixels kept free on every side; the unit square maps to the canvas size minus
        /// twice this value in each direction.
        /// </summary>
        public int BorderSize
        {
            get { return (int)GetValue(BorderSizeProperty); }
            set { SetValue(BorderSizeProperty, value); }
        }

        /// <summary>
        /// Every registered property uses this callback. The redraw is skipped while a handle is
        /// dragged: the move handler sets Brightness and Contrast one after the other and then
        /// redraws once itself, so the curve is never drawn from a half-updated pair.
        /// </summary>
        static void StyleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            AimBrightnessContrastGamma aimBrightnessContrastGamma = dependencyObject as AimBrightnessContrastGamma;
            if (aimBrightnessContrastGamma.dragPoint < 0)
            {
                aimBrightnessContrastGamma.DrawPolygon();
            }
        }
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Brush), typeof(AimBrightnessContrastGamma), new UIPropertyMetadata(Brushes.Black, StyleChanged));
        /// <summary>
        /// Brightness and Contrast are read as percentages (times 0.01); a value of 50 for both
        /// gives the line y = x before gamma is applied.
        /// </summary>
        public static readonly DependencyProperty BrightnessProperty = DependencyProperty.Register("Brightness", typeof(double), typeof(AimBrightnessContrastGamma), new UIPropertyMetadata(50.0, StyleChanged));
        public static readonly DependencyProperty ContrastProperty = DependencyProperty.Register("Contrast", typeof(double), typeof(AimBrightnessContrastGamma), new UIPropertyMetadata(50.0, StyleChanged));
        public static readonly DependencyProperty GammaProperty = DependencyProperty.Register("Gamma", typeof(double), typeof(AimBrightnessContrastGamma), new UIPropertyMetadata(1.0, StyleChanged));
        public static readonly DependencyProperty EditableProperty = DependencyProperty.Register("Editable", typeof(bool), typeof(AimBrightnessContrastGamma), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty BorderSizeProperty = DependencyProperty.Register("BorderSize", typeof(int), typeof(AimBrightnessContrastGamma), new UIPropertyMetadata(0, StyleChanged));

        /// <summary>
        /// Index of the handle being dragged, or -1 when no drag is active; set on button down and
        /// cleared on button up.
        /// </summary>
        public long dragPoint = -1;
        public AimBrightnessContrastGamma()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The canvas has no size before layout, so the first drawing with a real area happens
        /// here.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            DrawPolygon();
        }

        void SetEditable(bool value, bool old)
        {
            DrawPolygon();
        }

        /// <summary>
        /// Rebuilds the canvas from scratch for the curve y = (factor * x + offset) ^ gamma, with
        /// the inner line clamped to [0, 1]. Example: Brightness 50, Contrast 75 and Gamma 1 give
        /// factor 2 and offset 0, so Points[0] = (0, 0), Points[4] = (0.5, 1), and the middle
        /// handles sit at x 0.125, 0.25 and 0.375 with y 0.25, 0.5 and 0.75.
        /// </summary>
        public void DrawPolygon()
        {
            canvas.Children.Clear();
            double border = BorderSize;
            double pointSize = 3;
            double width = canvas.ActualWidth - 2.0 * border;
            double height = canvas.ActualHeight - 2.0 * border;
            // A contrast of C percent becomes the slope 0.5 / (1 - C/100): 0 gives 0.5, 50 gives
            // 1, 90 gives 5. Near 100 the slope is fixed at 10000 so the division never uses a
            // divisor close to zero.
            double factor = Contrast * 0.01;
            if (factor > 0.9995)
            {
                factor = 10000;
            }
            else
            {
                factor = 0.5 / (1.0 - factor);
            }
            // A brightness of B percent becomes the intercept 2 * (B/100 - 0.5), which runs from
            // -1 at 0 to 1 at 100.
            double offset = 2.0 * (Brightness * 0.01 - 0.5);

            // Slope and exponent are held above zero; the end-point steps below divide by factor.
            if (factor < 1e-10)
            {
                factor = 1e-10;
            }
            double gamma = Gamma;
            if (gamma < 1e-10)
            {
                gamma = 1e-10;
            }
            // Each end is pinned at x = 0 or x = 1 unless the line leaves [0, 1] there. In that
            // case its x moves to where the line crosses 1, at (1 - offset) / factor, or crosses
            // 0, at -offset / factor, so the handle sits on the bend of the curve.
            Points[0].X = 0;
            double y = factor * Points[0].X + offset;
            if (y >= 1.0)
            {
                Points[0].X = (1.0 - offset) / factor;
                y = 1.0;
            }
            if (y <= 0.0)
            {
                Points[0].X = -offset / factor;
                y = 0.0;
            }
            Points[0].Y = Power(y, gamma);

            Points[4].X = 1;
            y = factor * Points[4].X + offset;
            if (y >= 1.0)
            {
                Points[4].X = (1.0 - offset) / factor;
                y = 1.0;
            }
            if (y <= 0.0)
            {
                Points[4].X = -offset / factor;
                y = 0.0;
            }
            Points[4].Y = Power(y, gamma);

            // The inner handles are spaced at quarter steps between the two ends and evaluated the
            // same way.
            Points[1].X = Points[0].X * 0.75 + Points[4].X * 0.25;
            Points[2].X = Points[0].X * 0.50 + Points[4].X * 0.50;
            Points[3].X = Points[0].X * 0.25 + Points[4].X * 0.75;
            for (long i = 1; i < 4; i++)
            {
                y = factor * Points[i].X + offset;
                if (y >= 1.0)
                {
                    Points[i].X = (1.0 - offset) / factor;
                    y = 1.0;
                }
                if (y <= 0.0)
                {
                    Points[i].X = -offset / factor;
                    y = 0.0;
                }
                Points[i].Y = Power(y, gamma);
            }
            // This last clamp keeps every handle inside the unit square before it is mapped to
            // pixels; y is flipped because canvas y grows downward.
            for (long i = 0; i < 5; i++)
            {
                if (Points[i].X > 1.0)
                {
                    Points[i].X = 1.0;
                }
                if (Points[i].Y > 1.0)
                {
                    Points[i].Y = 1.0;
                }
                if (Points[i].X < 0.0)
                {
                    Points[i].X = 0.0;
                }
                if (Points[i].Y < 0.0)
                {
                    Points[i].Y = 0.0;
                }
                double cx = Points[i].X * width + border;
                double cy = (1.0 - Points[i].Y) * height + border;
                Rectangle rectangle = new Rectangle();
                rectangle.Margin = new Thickness(cx - pointSize, cy - pointSize, cx + pointSize, cy + pointSize);
                rectangle.Width = pointSize * 2.0;
                rectangle.Height = pointSize * 2.0;
                rectangle.Fill = Color;
                // Handles are shown only in editable mode, matching the button-down check that
                // refuses drags otherwise.
                if (Editable)
                {
                    canvas.Children.Add(rectangle);
                }
            }
            // The polyline starts at handle 0, takes interior points from AddPoints in ascending x
            // and ends at handle 4, so the flat parts outside the two ends are not drawn. It is
            // placed at a low Z index so it stays behind the handle squares.
            Polyline polyline = new Polyline();
            // Here y takes the handle's X and x its Y, so the point added below is the handle's X
            // with its Y flipped, as for the squares.
            y = Points[0].X;
            double x = Points[0].Y;
            polyline.Points.Add(new Point(y * width + border, (1.0 - x) * height + border));
            AddPoints(polyline, Points[0].X, Points[0].Y, Points[4].X, Points[4].Y, factor, offset, gamma, 0.01, 8, width, height, border, border);
            y = Points[4].X;
            x = Points[4].Y;
            polyline.Points.Add(new Point(y * width + border, (1.0 - x) * height + border));
            polyline.Stroke = Color;
            polyline.StrokeThickness = 0.75;
            Panel.SetZIndex(polyline, -100);

            canvas.Children.Add(polyline);
        }
        /// <summary>
        /// Adaptive bisection: computes the curve at the midpoint of [xStart, xEnd]. When that
        /// value differs from the straight chord by at least precision (in unit y), it recurses on
        /// both halves and adds the midpoint between the two calls, so points come out in ascending
        /// x. depth limits the recursion, so a depth of 8 adds at most 255 points. a and b are the
        /// pixel offsets added to x and y. With gamma 1 the first midpoint lies on the chord and no
        /// point is added.
        /// </summary>
        void AddPoints(Polyline p, double xStart, double yStart, double xEnd, double yEnd, double factor, double offset, double gamma, double precision, long depth, double width, double height, double a, double b)
        {
            if (depth < 1)
            {
                return;
            }
            double xMiddle = (xEnd + xStart) * 0.5;
            double yMiddle;
            double xx = xMiddle * factor + offset;
            // A midpoint where the line is below zero ends this branch without adding a point.
            if (xx < 0.0)
            {
                return;
            }
            yMiddle = Power(xx, gamma);
            if (Math.Abs(yMiddle - (yStart + yEnd) * 0.5) < precision)
            {
                return;
            }
            AddPoints(p, xStart, yStart, xMiddle, yMiddle, factor, offset, gamma, precision, depth - 1, width, height, a, b);
            p.Points.Add(new Point(xMiddle * width + a, (1.0 - yMiddle) * height + b));
            AddPoints(p, xMiddle, yMiddle, xEnd, yEnd, factor, offset, gamma, precision, depth - 1, width, height, a, b);
        }
        /// <summary>
        /// Picks the handle nearest the pointer and starts a drag. Distances are measured in unit
        /// coordinates, so on a non-square canvas a pixel counts differently along each axis. Mouse
        /// capture keeps move and up events arriving after the pointer leaves the control.
        /// </summary>
        void ControlMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!Editable)
            {
                return;
            }
            // Marking the event handled stops it from bubbling from the canvas to the same handler
            // on the user control, so the handler runs once.
            e.Handled = true;
            double lowestDistance = 1e50;
            double border = BorderSize;
            double width = canvas.ActualWidth - 2.0 * border;
            double height = canvas.ActualHeight - 2.0 * border;
            if (width < 1 || height < 1)
            {
                return;
            }
            Point point = e.GetPosition(canvas);
            double x = (point.X - border) / width;
            double y = 1.0 - (e.GetPosition(canvas).Y - border) / height;
            long lowest = 0;
            for (long i = 0; i < 5; i++)
            {
                double dx = x - Points[i].X;
                double dy = y - Points[i].Y;
                double distance = Math.Sqrt(dx * dx + dy * dy);
                if (distance < lowestDistance)
                {
                    lowestDistance = distance;
                    lowest = i;
                }
            }
            dragPoint = lowest;
            CaptureMouse();
        }
        /// <summary>
        /// Ending the drag also lets StyleChanged redraw again when a property changes.
        /// </summary>
        void ControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            dragPoint = -1;
            e.Handled = true;
            this.ReleaseMouseCapture();
        }
        /// <summary>
        /// On each move while a handle is held, solves for new Brightness and Contrast (and, for
        /// handles 1 and 3, Gamma) from the pointer and the last drawn Points, then redraws. Every
        /// branch inverts the property mapping: a slope s and intercept o give Contrast = (1 - 0.5
        /// / s) * 100 and Brightness = (o / 2 + 0.5) * 100. A step that gives too flat a line, or
        /// fractions beyond ±100 before scaling, returns and leaves the properties unchanged.
        /// </summary>
        void ControlMouseMove(object sender, MouseEventArgs e)
        {
            if (dragPoint < 0)
            {
                return;
            }
            double border = BorderSize;
            double width = canvas.ActualWidth - 2.0 * border;
            double height = canvas.ActualHeight - 2.0 * border;
            double contrast;
            double brightness;
            double x, y;
            double gamma = Gamma;
            double dx;
            double dy;
            double cx;
            double cy;
            double offset;
            // The current slope and intercept are mapped as in DrawPolygon; the middle handle
            // keeps this slope.
            contrast = Contrast * 0.01;
            if (contrast > 0.9995)
            {
                contrast = 10000;
            }
            else
            {
                contrast = 0.5 / (1.0 - contrast);
            }
            offset = 2.0 * (Brightness * 0.01 - 0.5);

            if (gamma < 1e-10)
            {
                gamma = 1e-10;
            }
            if (contrast < 1e-10)
            {
                contrast = 1e-10;
            }
            if (width < 1 || height < 1)
            {
                return;
            }
            Point point = e.GetPosition(canvas);
            x = (point.X - border) / width;
            y = 1.0 - (e.GetPosition(canvas).Y - border) / height;
            if (x < 0.0)
            {
                x = 0.0;
            }
            if (x > 1.0)
            {
                x = 1.0;
            }
            if (y < 0.0)
            {
                y = 0.0;
            }
            if (y > 1.0)
            {
                y = 1.0;
            }
            // Lower end: the pointer snaps to the bottom edge when it is further right than up,
            // and to the left edge otherwise. The line is then refitted through it and the fixed
            // Points[4], with gamma undone by the 1/gamma power so the fit is linear. Example:
            // gamma 1, Points[4] = (0.5, 1) and pointer (0.1, 0) give slope 2.5 and intercept
            // -0.25, so Brightness becomes 37.5 and Contrast 80.
            if (dragPoint == 0)
            {
                if (x > y)
                {
                    y = 0;
                }
                else
                {
                    x = 0;
                }
                cx = Points[4].X - (double)x;
                cy = Power(Points[4].Y, 1.0 / gamma) - Power(y, 1.0 / gamma);
                // Ends closer than 0.01 in x would make the slope huge, so the other end is pushed
                // right to keep that gap; the next DrawPolygon recomputes it.
                if (cx < 0.01)
                {
                    Points[4].X = x + 0.01;
                    if (Points[4].X > 1)
                    {
                        Points[4].X = 1;
                        x = Points[4].X - 0.01;
                    }
                    cx = Points[4].X - (double)x;
                }
                // The lower end must stay below the upper one in the linear domain; otherwise this
                // step is dropped.
                if (cy < 0.001)
                {
                    return;
                }
                contrast = cy / cx;
                if (contrast < 0.001)
                {
                    return;
                }
                offset = Power(y, 1.0 / gamma) - contrast * x;
                dy = ((offset) * 0.5) + 0.5;
                dx = 1 - 0.5 / contrast;
                if (dy < -100)
                {
                    return;
                }
                if (dy > 100)
                {
                    return;
                }
                if (dx < -100)
                {
                    return;
                }
                if (dx > 100)
                {
                    return;
                }
                Brightness = dy * 100.0;
                Contrast = dx * 100.0;
                DrawPolygon();
            }
            // Middle handle: the slope stays and the line shifts to pass through the pointer, so
            // only Brightness moves. Example: slope 1, gamma 1 and pointer (0.5, 0.7) give
            // intercept 0.2, so Brightness becomes 60 and Contrast stays at 50.
            if (dragPoint == 2)
            {
                offset = Power(y, 1.0 / gamma) - contrast * x;
                dy = ((offset) * 0.5) + 0.5;
                dx = 1 - 0.5 / contrast;
                if (dy < -100)
                {
                    return;
                }
                if (dy > 100)
                {
                    return;
                }
                if (dx < -100)
                {
                    return;
                }
                if (dx > 100)
                {
                    return;
                }
                Brightness = dy * 100.0;
                Contrast = dx * 100.0;
                DrawPolygon();
            }
            // Upper end: the mirror of the lower end with Points[0] fixed, but without snapping to
            // an edge.
            if (dragPoint == 4)
            {
                cx = x - Points[0].X;
                cy = Power(y, 1.0 / gamma) - Power(Points[0].Y, 1.0 / gamma);
                if (cx < 0.01)
                {
                    Points[0].X = x - 0.01;
                    if (Points[0].X < 0)
                    {
                        Points[0].X = 0;
                        x = Points[0].X + 0.01;
                    }
                    cx = x - Points[0].X;
                }
                if (cy < 0.001)
                {
                    return;
                }
                contrast = cy / cx;
                if (contrast < 0.001)
                {
                    return;
                }
                offset = Power(y, 1.0 / gamma) - contrast * x;
                dy = ((offset) * 0.5) + 0.5;
                dx = 1 - 0.5 / contrast;
                if (dy < -100)
                {
                    return;
                }
                if (dy > 100)
                {
                    return;
                }
                if (dx < -100)
                {
                    return;
                }
                if (dx > 100)
                {
                    return;
                }
                Brightness = dy * 100.0;
                Contrast = dx * 100.0;
                DrawPolygon();
            }
            // Inner handles keep both ends fixed and change Gamma. A false-position search within
            // [0.1, 10] looks for the gamma whose curve through both ends passes the pointer. It
            // starts from 1 and stops after 500 steps, at a near-zero difference, or when the
            // interpolation has no span left. d1 is the bound where Distance is negative and d2
            // the bound where it is positive. Example: ends (0, 0) and (1, 1) with pointer (0.5,
            // 0.25) lead to gamma 2, since 0.5 squared is 0.25.
            if (dragPoint == 1 || dragPoint == 3)
            {
                if (x < 0.0)
                {
                    x = 0.0;
                }
                if (x > 1.0)
                {
                    x = 1.0;
                }
                if (y < 0.0)
                {
                    y = 0.0;
                }
                if (y > 1.0)
                {
                    y = 1.0;
                }
                double x1 = Points[0].X;
                double y1 = Points[0].Y;
                double x2 = Points[4].X;
                double y2 = Points[4].Y;
                double d1 = 0.1; /* at least */
                double d2 = 10.0; /* at most */
                gamma = 1.0;
                double dd1 = Distance(x1, y1, x2, y2, x, y, d1);
                double dd2 = Distance(x1, y1, x2, y2, x, y, d2);

                for (long i = 0; i < 500; i++)
                {
                    double dd = Distance(x1, y1, x2, y2, x, y, gamma);
                    if (dd > -1e-10 && dd < 1e-10)
                    {
                        break;
                    }
                    if (dd > 0)
                    {
                        d2 = gamma;
                        if (dd - dd1 < 1e-10)
                        {
                            break;
                        }
                        // The next guess is where the straight line through (d1, dd1) and (gamma,
                        // dd) crosses zero.
                        gamma = (d1 * dd - gamma * dd1) / (dd - dd1);
                        dd2 = dd;
                    }
                    else
                    {
                        d1 = gamma;
                        if (dd2 - dd < 1e-10)
                        {
                            break;
                        }
                        gamma = (gamma * dd2 - d2 * dd) / (dd2 - dd);
                        dd1 = dd;
                    }
                }
                // Once a gamma is found, slope and intercept are refitted through the two fixed
                // ends; a gamma outside 0.01 to 100 drops the step.
                if (gamma < 0.01 || gamma > 100)
                {
                    return;
                }
                cx = x2 - x1;
                if (cx < 0.001)
                {
                    return;
                }
                cy = Power(y2, 1.0 / gamma) - Power(y1, 1.0 / gamma);
                contrast = cy / cx;
                if (contrast < 0.001)
                {
                    return;
                }
                offset = Power(y2, 1.0 / gamma) - contrast * x2;
                dy = ((offset) * 0.5) + 0.5;
                dx = 1 - 0.5 / contrast;
                if (dy < -100)
                {
                    return;
                }
                if (dy > 100)
                {
                    return;
                }
                if (dx < -100)
                {
                    return;
                }
                if (dx > 100)
                {
                    return;
                }
                Brightness = dy * 100.0;
                Contrast = dx * 100.0;
                Gamma = gamma;
                DrawPolygon();
            }
        }
        /// <summary>
        /// For a trial gamma, fits the line through both ends in the linear domain and returns the
        /// pointer's y minus the curve's value at the pointer's x, so a positive result means the
        /// pointer is above the curve. Ends closer than 0.001 in x, or a slope under 0.001, return
        /// 1e50, which the search treats as positive.
        /// </summary>
        double Distance(double x1, double y1, double x2, double y2, double x, double y, double gamma)
        {
            double cx = x2 - x1;
            if (cx < 0.001)
            {
                return 1e50;
            }
            double cy = Power(y2, 1.0 / gamma) - Power(y1, 1.0 / gamma);
            double contrast = cy / cx;
            if (contrast < 0.001)
            {
                return 1e50;
            }
            double offset = Power(y2, 1.0 / gamma) - contrast * x2;
            return y - Power(x * contrast + offset, gamma);
        }

        /// <summary>
        /// Raises x to the power gamma. It returns 0 for a negative base, for a result that
        /// DoubleUtil.IsNaN flags, and for any exception.
        /// </summary>
        double Power(double x, double gamma)
        {
            try
            {
                if (x < 0)
                {
                    return 0;
                }
                double p = Math.Pow(x, gamma);
                if (IxbeRia.Controls.DoubleUtil.IsNaN(p))
                {
                    return 0;
                }
                return p;
            }
            catch (System.Exception)
            {
            }
            return 0;
        }
    }
}

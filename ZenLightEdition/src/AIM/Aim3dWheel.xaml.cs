/*
 * Paints a ridged cylinder that the user turns by dragging, and keeps the turn in Position, in
 * degrees. Button down records the pointer and captures the mouse. Each move converts pixel travel
 * along the longer side into degrees and adds it to Position, and button up ends the drag. After
 * every move, load and resize, MakeBrush rebuilds a gradient of 10-degree stripes whose phase
 * follows Position and whose shades blend DarkColor into BrightColor. Property changes reach only
 * the empty UpdateStyle, so a value set from elsewhere shows at the next move, load or resize.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for Aim3dWheel.xaml
    /// </summary>
    public partial class Aim3dWheel : UserControl
    {
        public double Position
        {
            get { return (double)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public System.Windows.Media.Color DarkColor
        {
            get { return (System.Windows.Media.Color)GetValue(DarkColorProperty); }
            set { SetValue(DarkColorProperty, value); }
        }

        public System.Windows.Media.Color BrightColor
        {
            get { return (System.Windows.Media.Color)GetValue(BrightColorProperty); }
            set { SetValue(BrightColorProperty, value); }
        }

        /// <summary>
        /// Position binds two-way by default, so each drag step writes back to a bound source.
        /// </summary>
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(double), typeof(Aim3dWheel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, StyleChanged));
        public static readonly DependencyProperty DarkColorProperty = DependencyProperty.Register("DarkColor", typeof(System.Windows.Media.Color), typeof(Aim3dWheel), new UIPropertyMetadata(new System.Windows.Media.Color(), StyleChanged));
        public static readonly DependencyProperty BrightColorProperty = DependencyProperty.Register("BrightColor", typeof(System.Windows.Media.Color), typeof(Aim3dWheel), new UIPropertyMetadata(new System.Windows.Media.Color(), StyleChanged));

        public Aim3dWheel()
        {
            InitializeComponent();
        }

        void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PreviousPostion = e.GetPosition(this);
            MouseDrag = true;
            Mouse.Capture(this, CaptureMode.Element);
        }

        void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.Capture(this, CaptureMode.None);
            MouseDrag = false;
        }

        /// <summary>
        /// Converts pixel travel into degrees as if the longer side were the wheel's diameter:
        /// Math.Acos(0) is π/2, so d = 360 / (π * length). Example: a wheel 200 pixels tall gives
        /// about 0.573 degrees per pixel, so a 100-pixel drag adds about 57.3. Only motion along
        /// the longer side counts.
        /// </summary>
        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed && MouseDrag)
            {
                double d;
                if (Wheel.ActualHeight > Wheel.ActualWidth)
                {
                    if (Wheel.ActualHeight >= 1)
                    {
                        d = 360.0 / (Wheel.ActualHeight * 2.0 * Math.Acos(0));
                        Position = Position + d * (e.GetPosition(this).Y - PreviousPostion.Y);
                    }
                }
                else
                {
                    if (Wheel.ActualWidth >= 1)
                    {
                        d = 360.0 / (Wheel.ActualWidth * 2.0 * Math.Acos(0));
                        Position = Position + d * (e.GetPosition(this).X - PreviousPostion.X);
                    }
                }
                // The origin moves on with each step, so each stretch of travel is added once.
                PreviousPostion = e.GetPosition(this);
                Wheel.Background = MakeBrush();
            }
        }
        /// <summary>
        /// Pointer position at the last button down or handled move; the next move measures its
        /// delta from here.
        /// </summary>
        Point PreviousPostion;
        bool MouseDrag;

        void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            Wheel.Background = MakeBrush();
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Wheel.Background = MakeBrush();
        }


        static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Aim3dWheel).UpdateStyle(e.Property.Name);
        }

        void UpdateStyle(string Name)
        {
        }

        /// <summary>
        /// Builds a gradient along the longer side as a cylinder seen side-on. Each 10-degree
        /// stripe is placed at sin(angle) * 0.5 + 0.5, which squeezes stripes near the edges, and
        /// is shaded by the cosine of its angle from a light at -30 degrees.
        /// </summary>
        Brush MakeBrush()
        {
            LinearGradientBrush b = new LinearGradientBrush();
            bool vertical;
            {
                Color h1, h2, h3, h4, d0, d4;
                float p, r, s, t;
                double x, y;
                double ww;
                double angle = -30.0;
                double position = Position;
                x = Wheel.ActualWidth;
                y = Wheel.ActualHeight;
                d0 = DarkColor;
                d4 = BrightColor;
                vertical = y > x;
                ww = x;
                if (ww < y)
                {
                    ww = y;
                }
                if (ww < 1)
                {
                    ww = 1.0;
                }
                // The start angle follows Position modulo 10 and always lands in (-110, -100], so
                // the stripes scroll as the wheel turns. C# % keeps the sign of the dividend, so
                // both signs are folded downward. Example: Position 37 gives 7, then -3, then -13,
                // so the start is -103; Position -4 gives -14 and a start of -104.
                double increment = 10.0;
                double test = position;
                test %= increment;
                if (test > 0)
                {
                    test -= increment;
                }
                if (test > -increment)
                {
                    test -= increment;
                }
                position = test - 90.0;
                while (position < 90)
                {
                    double position2 = position + increment;
                    // Math.Acos(0) / 90 turns degrees into radians. p and t shade the stripe start
                    // at 0.75 and 0.33 of full strength, r shades the stripe end at 0.75, and s
                    // shades the start at full strength; a negative value, facing away from the
                    // light, becomes 0.
                    p = (float)(Math.Cos((position - angle) * Math.Acos(0) / 90.0) * 0.75);
                    if (p < 0f)
                    {
                        p = 0f;
                    }
                    r = (float)(Math.Cos((position2 - angle) * Math.Acos(0) / 90.0) * 0.75);
                    if (r < 0f)
                    {
                        r = 0f;
                    }
                    s = (float)Math.Cos((position - angle) * Math.Acos(0) / 90.0);
                    if (s < 0f)
                    {
                        s = 0f;
                    }
                    t = (float)(Math.Cos((position - angle) * Math.Acos(0) / 90.0) * 0.33);
                    if (t < 0f)
                    {
                        t = 0f;
                    }
                    h1 = (Color.Multiply(d4, p)) + (Color.Multiply(d0, 1f - p));
                    h2 = (Color.Multiply(d4, r)) + (Color.Multiply(d0, 1f - r));
                    h3 = (Color.Multiply(d4, s)) + (Color.Multiply(d0, 1f - s));
                    h4 = (Color.Multiply(d4, t)) + (Color.Multiply(d0, 1f - t));
                    // Angles are clamped to the visible half, -90 to 90, before projection, so
                    // stripes past the edge collapse onto 0 or 1.
                    test = position;
                    if (test < -90)
                    {
                        test = -90;
                    }
                    if (test > 90)
                    {
                        test = 90;
                    }
                    double dist50 = Math.Sin(test * Math.Acos(0) / 90.0) * 0.5 + 0.5;
                    test = position2;
                    if (test < -90)
                    {
                        test = -90;
                    }
                    if (test > 90)
                    {
                        test = 90;
                    }
                    double dist60 = Math.Sin(test * Math.Acos(0) / 90.0) * 0.5 + 0.5;
                    // One pixel in gradient units is 1 / ww. The stripe edges are pulled half a
                    // pixel inward, and after the clamps below dist51 always ends one pixel after
                    // dist50 and dist61 one pixel before dist60.
                    dist50 = dist50 + 0.5 / ww;
                    dist60 = dist60 - 0.5 / ww;
                    double dist51 = dist50 - 1.0 / ww;
                    double dist61 = dist60 + 1.0 / ww;
                    if (dist50 < 0.0)
                    {
                        dist50 = 0.0;
                    }
                    if (dist50 > 1.0)
                    {
                        dist50 = 1.0;
                    }
                    if (dist60 < 0.0)
                    {
                        dist60 = 0.0;
                    }
                    if (dist60 > 1.0)
                    {
                        dist60 = 1.0;
                    }
                    if (dist51 < dist50 + 1.0 / ww)
                    {
                        dist51 = dist50 + 1.0 / ww;
                    }
                    if (dist61 > dist60 - 1.0 / ww)
                    {
                        dist61 = dist60 - 1.0 / ww;
                    }
                    // Each stripe runs from h4, nearer DarkColor, at its start to h3 at its end,
                    // so the jump from one stripe's h3 to the next stripe's h4 forms a ridge. The
                    // inner h1 and h2 stops are added only when the stripe is more than two pixels
                    // wide.
                    b.GradientStops.Add(new GradientStop(h4, dist50));
                    if (dist61 > dist51)
                    {
                        b.GradientStops.Add(new GradientStop(h1, dist51));
                        b.GradientStops.Add(new GradientStop(h2, dist61));
                    }
                    b.GradientStops.Add(new GradientStop(h3, dist60));
                    position = position + increment;
                }
            }
            // The gradient runs top to bottom for a taller wheel and left to right otherwise, the
            // same axis the drag handler reads.
            if (vertical)
            {
                b.StartPoint = new Point(0.5, 0.0);
                b.EndPoint = new Point(0.5, 1.0);
            }
            else
            {
                b.StartPoint = new Point(0.0, 0.5);
                b.EndPoint = new Point(1.0, 0.5);
            }
            return b;
        }
    }
}

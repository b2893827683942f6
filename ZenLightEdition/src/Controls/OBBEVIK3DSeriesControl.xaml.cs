/*
 * Draws a 120-pixel dial where two thumbs mark the first and last view of a rotated series, with
 * one extra radius line per intermediate view, and keeps FirstAngle, DifferenceAngle and
 * NumberOfViews in step with the drawing. Angles are in degrees: 0 is at the bottom, values are
 * positive right of center and reach ±180 at the top. PreviewMouseMove projects the pointer onto
 * the rim, and the two DragDelta handlers place a thumb there and rewrite the properties. Outside
 * a drag, each property-changed callback clears and redraws the lines, and the dragging flag stops
 * those callbacks while a handler writes the properties itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace IxbeRia.Controls
{
	/// <summary>
	/// Interaction logic for Obbevik3DSeriesControl.xaml
	/// </summary>
    public partial class Obbevik3DSeriesControl : UserControl
    {
        /// <summary>
        /// True only while a DragDelta handler runs, so the property values that handler writes do
        /// not set off a second redraw partway through the drag.
        /// </summary>
        public bool dragging;
        /// <summary>
        /// Top-left canvas position for a thumb centered on the rim under the pointer; written by
        /// OnMouseMove and read by both drag handlers.
        /// </summary>
        double m_XPoint;
        double m_YPoint;
        /// <summary>
        /// Half of the 14-pixel thumb: adding it to a thumb's Left/Top gives its center, and
        /// subtracting it turns a rim point into a thumb position.
        /// </summary>
        const double OFFSET = 7d;
        /// <summary>
        /// Holds only the generated intermediate lines, so ClearLines never removes the XAML lines
        /// line and lastline.
        /// </summary>
        List<Line> lines = new List<Line>();

        #region DependencyProperties

        /// <summary>
        /// The default of 2 means first and last view only, with no intermediate line.
        /// </summary>
        public static readonly DependencyProperty NumberOfViewsProperty =
            DependencyProperty.Register("NumberOfViews", typeof(int), typeof(Obbevik3DSeriesControl),
            new UIPropertyMetadata(2, OnNumberOfViewsChanged));

        /// <summary>
        /// Step between neighbouring views in degrees; its sign sets the direction in which
        /// GetAngleBetweenLines measures the sweep.
        /// </summary>
        public static readonly DependencyProperty DifferenceAngleProperty =
            DependencyProperty.Register("DifferenceAngle", typeof(double), typeof(Obbevik3DSeriesControl),
            new UIPropertyMetadata((double)0, OnDifferenceAngleChanged));

        public static readonly DependencyProperty FirstAngleProperty =
            DependencyProperty.Register("FirstAngle", typeof(double), typeof(Obbevik3DSeriesControl),
            new UIPropertyMetadata((double)0, OnFirstAngleChanged));

        #endregion

        #region Properties
        private List<Line> Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        private Point FirstPoint
        {
            get
            {
                return new Point(canvas.Width / 2, Center.Y + Radius);
            }
        }

        private Point FirstDragPoint
        {
            get
            {
                return new Point(Canvas.GetLeft(thumb) + OFFSET, Canvas.GetTop(thumb) + OFFSET);
            }
        }

        private Point LastDragPoint
        {
            get
            {
                return new Point(Canvas.GetLeft(thumb2) + OFFSET, Canvas.GetTop(thumb2) + OFFSET);
            }
        }

        private Point Center
        {
            get
            {
                return new Point(canvas.Width / 2, canvas.Height / 2);
            }
        }

        private double Radius
        {
            get
            {
                return canvas.Width / 2d;
            }
        }

        public int NumberOfViews
        {
            get { return (int)GetValue(NumberOfViewsProperty); }
            set
            {
                SetValue(NumberOfViewsProperty, value);
            }
        }


        public double DifferenceAngle
        {
            get { return (double)GetValue(DifferenceAngleProperty); }
            set
            {
                SetValue(DifferenceAngleProperty, value);
            }
        }

        public double FirstAngle
        {
            get { return (double)GetValue(FirstAngleProperty); }
            set
            {
                SetValue(FirstAngleProperty, value);
            }
        }
        #endregion

        public Obbevik3DSeriesControl()
        {
            InitializeComponent();
        }

        #region Normal event handler

        /// <summary>
        /// Puts both thumbs and the free ends of both XAML lines at the bottom point (60, 120),
        /// which matches the default angles of 0.
        /// </summary>
        public void OnControlLoad(object sender, RoutedEventArgs e)
        {
            m_XPoint = FirstPoint.X;
            m_YPoint = FirstPoint.Y;
            line.X2 = lastline.X2 = m_XPoint;
            line.Y2 = lastline.Y2 = m_YPoint;
            Canvas.SetLeft(thumb, m_XPoint - OFFSET);
            Canvas.SetTop(thumb, m_YPoint - OFFSET);
            Canvas.SetLeft(thumb2, m_XPoint - OFFSET);
            Canvas.SetTop(thumb2, m_YPoint - OFFSET);
        }

        /// <summary>
        /// Runs on the tunnelling PreviewMouseMove, which reaches the control before the thumb
        /// handles the move and raises DragDelta, so the drag handlers read the current projection.
        /// Example: pointer at (90, 60) gives x = 30, y = 0, distance 30, factor 2, rim point (120,
        /// 60) and thumb position (113, 53).
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Pythagoras
            double x = Mouse.GetPosition(canvas).X - canvas.Width / 2;
            // Canvas Y grows downward, so it is flipped to make y positive above the center.
            double y = canvas.Height / 2 - Mouse.GetPosition(canvas).Y;
            double z = Math.Sqrt(x * x + y * y);
            if (z == 0)
            {
                return;
            }
            double factor = canvas.Width / 2 / z;
            // factor of similar triangles
            x = factor * x;
            y = factor * y;
            // change coordinates
            x = x + canvas.Width / 2;
            y = canvas.Height / 2 - y;
            m_XPoint = x - OFFSET;
            m_YPoint = y - OFFSET;
        }

        /// <summary>
        /// Moves the first thumb and line to the projected pointer. It then writes the new
        /// FirstAngle, redraws the intermediate lines from it and places the last thumb one step
        /// past the last drawn line, leaving NumberOfViews as it is.
        /// </summary>
        public void OnLineDragDelta(object sender, DragDeltaEventArgs e)
        {
            dragging = true;
            Canvas.SetLeft(thumb, m_XPoint);
            Canvas.SetTop(thumb, m_YPoint);
            MoveLine(line, FirstDragPoint);
            ReportFirstAngle();
            ClearLines();
            DrawLinesReduceAngle(FirstAngle, DifferenceAngle, NumberOfViews);
            DrawLastLine();
            dragging = false;
        }

        /// <summary>
        /// The sweep is measured after thumb2 moves, so it uses the thumb's position from this
        /// drag event. The lines are then spread over that sweep and DifferenceAngle is
        /// rewritten, while FirstAngle is left unchanged.
        /// </summary>
        public void OnLineDragDelta2(object sender, DragDeltaEventArgs e)
        {
            dragging = true;
            ClearLines();
            Canvas.SetLeft(thumb2, m_XPoint);
            Canvas.SetTop(thumb2, m_YPoint);
            MoveLine(lastline, LastDragPoint);
            double anglebetween = GetAngleBetweenLines();
            DrawLinesInAngleBetweenLines(anglebetween, DifferenceAngle, NumberOfViews);
            ReportDifferenceAngle();
            dragging = false;
        }

        #endregion

        #region new Properties methode

        /// <summary>
        /// Returns 0 when there are fewer than two views. Otherwise asin of the vertical offset
        /// over the radius gives 0 to 180 degrees from the bottom, and the side of the center sets
        /// the sign. Example: a center at (120, 60) gives asin 0 and angle 90, positive because it
        /// lies right of center.
        /// </summary>
        private double GetLastAngle()
        {
            if (NumberOfViews < 2)
            {
                return 0;
            }
            else
            {
                double y = LastDragPoint.Y - Center.Y;
                double r = Radius;
                double angle = 90 - Math.Asin(y / r) * 180 / Math.PI;

                if (LastDragPoint.X > Center.X)
                {
                    return angle;
                }
                else
                {
                    return -angle;
                }
            }
        }

        // determines FirstAngle 
        private void ReportFirstAngle()
        {
            // Same conversion as GetLastAngle, applied to the first thumb; the handlers set
            // dragging first, so this write does not send the thumb back through SetFirstAngle.
            double y = FirstDragPoint.Y - Center.Y;
            double r = Radius;
            double angle = 90 - Math.Asin(y / r) * 180 / Math.PI;
            if (FirstDragPoint.X > Center.X)
            {
                FirstAngle = angle;
            }
            else
            {
                FirstAngle = -angle;
            }
        }

        // determines DifferenceAngle 
        private void ReportDifferenceAngle()
        {
            if (NumberOfViews == 1)
            {
                DifferenceAngle = 0;
            }
        }

        // determines NumberOfViews 
        private void ReportNumberOfViews()
        {
            if (lastline.Visibility == Visibility.Visible)
            {
                NumberOfViews = Lines.Count + 2;
            }
            else
            {
                NumberOfViews = Lines.Count + 1;
            }
        }
        #endregion

        #region Static changed callback methodes

        /// <summary>
        /// Subtracting 90 turns the dial angle into a trigonometric one with 0 to the right, and
        /// canvas Y is Center.Y minus the sine term. Example: 90 gives cos 1 and sin 0, so x = 53
        /// and y = 7, and the thumb sits at (113, 53), centered on the right edge.
        /// </summary>
        private void SetFirstAngle(double firstangle)
        {
            double r = Radius;
            double cos = Math.Cos((firstangle - 90) * Math.PI / 180);
            double sin = Math.Sin((firstangle - 90) * Math.PI / 180);
            double x = cos * r - OFFSET;
            double y = sin * r + OFFSET;
            Canvas.SetLeft(thumb, Center.X + x);
            Canvas.SetTop(thumb, Center.Y - y);
            MoveLine(line, FirstDragPoint);

            // An angle of exactly 0 resets both thumbs and both lines to FirstPoint.
            if (firstangle == 0)
            {
                Canvas.SetLeft(thumb, FirstPoint.X - OFFSET);
                Canvas.SetTop(thumb, FirstPoint.Y - OFFSET);
                MoveLine(line, FirstPoint);
                Canvas.SetLeft(thumb2, FirstPoint.X - OFFSET);
                Canvas.SetTop(thumb2, FirstPoint.Y - OFFSET);
                MoveLine(lastline, FirstPoint);
            }

            // DrawLastLine reads the last generated line, so it has to run after the lines are
            // redrawn.
            ClearLines();
            DrawLinesReduceAngle(firstangle, DifferenceAngle, NumberOfViews);
            DrawLastLine();
        }

        /// <summary>
        /// If the step would complete a full turn, DrawLinesReduceLines lowers NumberOfViews and
        /// keeps the step.
        /// </summary>
        private void SetDifferenceAngle(double differenceAngle)
        {
            ClearLines();
            DrawLinesReduceLines(FirstAngle, differenceAngle, NumberOfViews);
            DrawLastLine();
        }
        #endregion

        #region static changed event
        static void OnNumberOfViewsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            Obbevik3DSeriesControl c = dependencyObject as Obbevik3DSeriesControl;
            if (c.dragging == false)
            {
                c.SetNumberOfViews((int)e.NewValue);
            }

        }

        static void OnDifferenceAngleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            Obbevik3DSeriesControl c = dependencyObject as Obbevik3DSeriesControl;
            if (c.dragging == false)
            {
                c.SetDifferenceAngle((double)e.NewValue);
            }
        }

        static void OnFirstAngleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            Obbevik3DSeriesControl c = dependencyObject as Obbevik3DSeriesControl;
            if (c.dragging == false)
            {
                c.SetFirstAngle((double)e.NewValue);
            }
        }

        #endregion

        #region simpler events

        /// <summary>
        /// A single view hides the last thumb and line. For more views, DrawLastLine makes them
        /// visible again.
        /// </summary>
        private void SetNumberOfViews(int numberOfViews)
        {
            if (numberOfViews == 1)
            {
                thumb2.Visibility = Visibility.Collapsed;
                lastline.Visibility = Visibility.Collapsed;
            }
            ClearLines();
            DrawLinesReduceAngle(FirstAngle, DifferenceAngle, numberOfViews);
            DrawLastLine();
        }
        #endregion

        #region complex methodes

        /// <summary>
        /// Measures the sweep from the first to the last thumb in the direction given by the sign
        /// of DifferenceAngle; a last angle of 0, which includes fewer than two views, counts as a
        /// full 360. Example: first 150, last -150 and a positive step give -300 + 360 = 60, while
        /// a negative step returns -300.
        /// </summary>
        private double GetAngleBetweenLines()
        {
            double angleFirst = FirstAngle;
            double angleLast = GetLastAngle();
            if (angleLast == 0)
            {
                return 360;
            }
            double testAngle = angleLast - angleFirst;
            if (DifferenceAngle < 0)
            {
                if (testAngle < 0)
                {
                    return testAngle;
                }
                else
                {
                    return testAngle - 360;
                }
            }
            else
            {
                if (testAngle < 0)
                {
                    return testAngle + 360;
                }
                else
                {
                    return testAngle;
                }
            }
        }

        /// <summary>
        /// Recovers the angle of the last generated line (or of the first line when there is none)
        /// from its end point, adds DifferenceAngle and puts thumb2 and lastline there. Example:
        /// first 0, step 45 and three views put one line near (102.4, 102.4), which gives 45 + 45 =
        /// 90 and puts thumb2 at (113, 53).
        /// </summary>
        private void DrawLastLine()
        {
            if (NumberOfViews == 1)
            {
                return;
            }
            Line l;
            if (NumberOfViews == 2 || Lines.Count < 1)
            {
                l = line;
            }
            else
            {
                l = Lines[Lines.Count - 1];
            }
            double y = l.Y2 - Center.Y;
            double r = Radius;
            double angle = 90 - Math.Asin(y / r) * 180 / Math.PI;
            if (l.X2 < Center.X)
            {
                angle = -angle;
            }
            double cos = Math.Cos((angle + DifferenceAngle - 90) * Math.PI / 180);
            double sin = Math.Sin((angle + DifferenceAngle - 90) * Math.PI / 180);
            double x = cos * Radius;
            double z = sin * Radius;
            Canvas.SetLeft(thumb2, Center.X + x - OFFSET);
            Canvas.SetTop(thumb2, Center.Y - z - OFFSET);
            thumb2.Visibility = Visibility.Visible;
            MoveLine(lastline, new Point(Center.X + x, Center.Y - z));
        }

        /// <summary>
        /// The sweep spans views - 1 steps, so the step is the sweep divided by views - 1.
        /// Example: sweep 90 and four views give 90 / 3 = 30, so lines are drawn at
        /// first + 30 and first + 60.
        /// </summary>
        private void DrawLinesInAngleBetweenLines(double anglebetweenlines, double differenceAngle, double numberOfViews)
        {
            double tempAngle = FirstAngle - 90;
            double r = Radius;
            double sin;
            double cos;
            double x;
            double y;
            differenceAngle = anglebetweenlines / (numberOfViews - 1);
            for (int i = 0; i < numberOfViews - 2; i++)
            {
                tempAngle = tempAngle + differenceAngle;
                cos = Math.Cos(tempAngle * Math.PI / 180);
                sin = Math.Sin(tempAngle * Math.PI / 180);
                x = cos * r;
                y = sin * r;
                Lines.Add(DrawLine(Center.X + x, Center.Y - y));
            }
            // A step beyond half a turn is stored as the same turn taken the other way, so 200
            // becomes -160.
            if (differenceAngle < -180)
            {
                DifferenceAngle = differenceAngle + 360;
            }
            else
            {
                if (differenceAngle > 180)
                {
                    DifferenceAngle = differenceAngle - 360;
                }
                else
                {
                    DifferenceAngle = differenceAngle;
                }
            }
        }

        /// <summary>
        /// Draws views - 2 lines stepping from firstAngle, because the XAML lines show the first
        /// and last views. Subtracting 90 maps angle 0 to the bottom: cos(-90) = 0 and sin(-90) =
        /// -1 give (60, 120).
        /// </summary>
        private void DrawLinesReduceAngle(double firstAngle, double differenceAngle, int numberOfViews)
        {
            double tempAngle = firstAngle - 90;
            double r = Radius;
            double sin;
            double cos;
            double x;
            double y;
            double overallDifferenceAngle = 0;
            if (numberOfViews > 2)
            {
                for (int i = 0; i < numberOfViews - 2; i++)
                {
                    tempAngle = tempAngle + differenceAngle;
                    overallDifferenceAngle = overallDifferenceAngle + differenceAngle;
                    // Stops before one more step would complete a full turn and shrinks the step
                    // instead. Example: step 40 with ten views stops when the sweep reaches 320,
                    // after seven lines (or at -320 for -40). Outside a drag, this write runs
                    // SetDifferenceAngle before the loop exits.
                    if (overallDifferenceAngle >= 360 - differenceAngle || overallDifferenceAngle <= -360 - differenceAngle)
                    {
                        DifferenceAngle = (GetAngleBetweenLines() - differenceAngle) / numberOfViews;
                        break;
                    }
                    cos = Math.Cos(tempAngle * Math.PI / 180);
                    sin = Math.Sin(tempAngle * Math.PI / 180);
                    x = cos * r;
                    y = sin * r;
                    Lines.Add(DrawLine(Center.X + x, Center.Y - y));
                }
            }
        }

        /// <summary>
        /// Same as DrawLinesReduceAngle, except that reaching a full turn lowers NumberOfViews.
        /// </summary>
        private void DrawLinesReduceLines(double firstAngle, double differenceAngle, int numberOfViews)
        {
            double tempAngle = firstAngle - 90;
            double r = Radius;
            double sin;
            double cos;
            double x;
            double y;
            double overallDifferenceAngle = 0;
            if (numberOfViews > 2)
            {
                for (int i = 0; i < numberOfViews - 2; i++)
                {
                    tempAngle = tempAngle + differenceAngle;
                    overallDifferenceAngle = overallDifferenceAngle + differenceAngle;
                    if (overallDifferenceAngle >= 360 - differenceAngle || overallDifferenceAngle <= -360 - differenceAngle)
                    {
                        // Convert.ToInt32 rounds to the nearest integer, with halves going to
                        // even. Outside a drag, this write redraws through SetNumberOfViews.
                        NumberOfViews = Convert.ToInt32((GetAngleBetweenLines() - differenceAngle) / differenceAngle);
                        break;
                    }
                    cos = Math.Cos(tempAngle * Math.PI / 180);
                    sin = Math.Sin(tempAngle * Math.PI / 180);
                    x = cos * r;
                    y = sin * r;
                    Lines.Add(DrawLine(Center.X + x, Center.Y - y));
                }
            }
        }
        #endregion

        #region complex methodes for drawing

        /// <summary>
        /// Only the free end moves, because X1/Y1 stay at the center. Making the line visible
        /// undoes the collapse done for a single view.
        /// </summary>
        private void MoveLine(Line l, Point end)
        {
            l.X2 = end.X;
            l.Y2 = end.Y;
            l.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Z-index -100 keeps generated lines behind the ellipse, the thumbs and the XAML lines.
        /// </summary>
        private Line DrawLine(double x2, double y2)
        {
            Line l = new Line();
            l.X1 = Center.X;
            l.Y1 = Center.Y;
            l.X2 = x2;
            l.Y2 = y2;
            l.Stroke = (Brush)FindResource("ObbevikTextBrush");
            l.StrokeThickness = 1;
            canvas.Children.Add(l);
            Canvas.SetZIndex(l, -100);
            return l;
        }

        private void ClearLines()
        {
            foreach (Line l in Lines)
            {
                canvas.Children.Remove(l);
            }
            Lines.Clear();
        }
        #endregion
    }
}

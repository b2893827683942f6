/*
 * Tracks the pointer over the illumination canvas and turns thumb drags into angles. OnMouseMove
 * stores a target position clamped to the circle, and OnDragDelta moves the thumb there, derives
 * Elongation and Azimuth relative to the center fixed at load, and redraws the highlight. Setting
 * either angle from outside while no drag is active runs the reverse path and places the thumb by
 * trigonometry. The dragging flag keeps the angle writes made during a drag from feeding back into
 * repositioning. OnControlLoad must run before any drag, since it sets m_CenterPoint.
 */
namespace IxbeRia.Controls
{
    using System.Windows;
    using System.Windows.Media;
    using System;
    using System.Windows.Media.Animation;
    using System.Windows.Controls;
    using System.Linq;
    using System.Xml.XPath;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for Obbevik3DIlluminationControl.xaml
    /// </summary>
    public partial class Obbevik3DIlluminationControl : UserControl
    {
        /// <summary>
        /// Starts at 0 degrees; every change goes through OnAzimuthChanged, which moves the thumb
        /// unless a drag is in progress.
        /// </summary>
        public static readonly DependencyProperty AzimuthProperty =
            DependencyProperty.Register("Azimuth", typeof(double), typeof(Obbevik3DIlluminationControl), new UIPropertyMetadata(0.0, OnAzimuthChanged));

        public static readonly DependencyProperty ElongationProperty =
            DependencyProperty.Register("Elongation", typeof(double), typeof(Obbevik3DIlluminationControl), new UIPropertyMetadata(0.0, OnElongationChanged));

        /// <summary>
        /// Has no explicit default, so it starts at 0.0, and its change callback does nothing.
        /// </summary>
        public static readonly DependencyProperty DistanceProperty =
            DependencyProperty.Register("Distance", typeof(double), typeof(Obbevik3DIlluminationControl), new UIPropertyMetadata(OnDistanceChanged));

        #region General Utility stuff

        /// <summary>
        /// Added to the thumb's Canvas left and top to get the point used for angle math, and
        /// subtracted again when placing the thumb.
        /// </summary>
        private double OFFSET = 7.5;
        private RadialGradientBrush m_RadGradBrush = new RadialGradientBrush();
        /// <summary>
        /// Reference point for all angle and placement math; written only in OnControlLoad.
        /// </summary>
        private Point m_CenterPoint;
        /// <summary>
        /// Target thumb left/top, written by OnMouseMove and applied to the thumb by OnDragDelta.
        /// </summary>
        private double m_XPoint;
        private double m_YPoint;

        public double Azimuth
        {
            get { return (double)GetValue(AzimuthProperty); }
            set { SetValue(AzimuthProperty, value); }
        }

        public double Elongation
        {
            get { return (double)GetValue(ElongationProperty); }
            set { SetValue(ElongationProperty, value); }
        }

        public double Distance
        {
            get { return (double)GetValue(DistanceProperty); }
            set { SetValue(DistanceProperty, value); }
        }

        private static void OnAzimuthChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            Obbevik3DIlluminationControl control = dependencyObject as Obbevik3DIlluminationControl;

            // During a drag OnDragDelta writes this property itself, so skipping here keeps the
            // thumb from being repositioned from the angle it just produced.
            if (!control.dragging)
            {
                control.SetAzimuthAngle((double)e.NewValue);
            }
        }

        private static void OnElongationChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            Obbevik3DIlluminationControl control = dependencyObject as Obbevik3DIlluminationControl;

            if (!control.dragging)
            {
                control.SetElongationAngle((double)e.NewValue);
            }
        }

        private static void OnDistanceChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Set true by every drag delta and false when the drag completes; the angle change
        /// callbacks read it.
        /// </summary>
        public bool dragging;

        /// <summary>
        /// Given the canvas width and height, and the light source position, the distance
        /// between the two objects is obtained.
        /// </summary>
        private double DistanceToCenter
        {
            get
            {
                Point p = new Point(Canvas.GetLeft(m_Thumb) + OFFSET, Canvas.GetLeft(m_Thumb) + OFFSET);

                return ReportDistance(m_CenterPoint, p);
            }
        }

        public Obbevik3DIlluminationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired as the preview handler, so it runs on every pointer move, drag or not, ahead of
        /// the thumb's own drag handling; it only records the target and never moves the thumb.
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            double relativeX, relativeY, distanceFromCenter;

            //Coordinates of mouse position relative to the Canvas
            Point p = Mouse.GetPosition(m_IlluminationCanvas);

            relativeX = p.X - m_IlluminationCanvas.Width / 2;
            // Y is flipped so that up from the center is positive.
            relativeY = m_IlluminationCanvas.Height / 2 - Mouse.GetPosition(m_IlluminationCanvas).Y;

            //Distance from that point to the center
            distanceFromCenter = Math.Sqrt(relativeX * relativeX + relativeY * relativeY);

            // Positions within half the canvas width of its center are taken as they are.
            if (distanceFromCenter <= m_IlluminationCanvas.Width / 2)
            {
                m_XPoint = Mouse.GetPosition(m_IlluminationCanvas).X - OFFSET;
                m_YPoint = Mouse.GetPosition(m_IlluminationCanvas).Y - OFFSET;

                return;
            }

            //OK, the Light Source will remain in the perimeter of the circle
            double proportion = (m_IlluminationCanvas.Width / 2) / distanceFromCenter;

            relativeX = proportion * relativeX;
            relativeY = proportion * relativeY;

            //returning the values to the original base
            relativeX += m_IlluminationCanvas.Width / 2;
            relativeY = m_IlluminationCanvas.Height / 2 - relativeY;

            m_XPoint = relativeX - OFFSET;
            m_YPoint = relativeY - OFFSET;
        }

        public void OnControlLoad(object sender, RoutedEventArgs e)
        {
            //Default setting upon load
            if (m_XPoint.Equals(0.0) && m_YPoint.Equals(0.0))
            {
                // With no position recorded yet, the thumb starts centered on the inner circle.
                m_XPoint = (m_InnerCircle.Width / 2) - (m_Thumb.Width / 2);
                m_YPoint = (m_InnerCircle.Height / 2) - (m_Thumb.Height / 2);
            }

            // The center is taken from the default start position, so all later angles are measured
            // relative to the middle of the inner circle.
            m_CenterPoint = new Point((m_InnerCircle.Width / 2) - (m_Thumb.Width / 2) + OFFSET, (m_InnerCircle.Height / 2) - (m_Thumb.Height / 2) + OFFSET);

            Canvas.SetTop(m_Thumb, m_YPoint);
            Canvas.SetLeft(m_Thumb, m_XPoint);

            DrawLightBeam(m_XPoint, m_YPoint);
        }
        #endregion General Utility stuff

        #region Event Handlers
        public void OnDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            //Allowing the programmatic movement, no more mouse drag
            dragging = false;
        }

        public void OnDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            
        }

        public void OnDragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            //No programmatic movement here, cause mouse is being dragging
            dragging = true;

            Canvas.SetLeft(m_Thumb, m_XPoint);
            Canvas.SetTop(m_Thumb, m_YPoint);
            
            // The flag set above makes these writes skip repositioning in their change callbacks;
            // both angles are measured from the thumb center, not its corner.
            Elongation = ReportElongationAngle(m_CenterPoint, new Point(m_XPoint + OFFSET, m_YPoint + OFFSET));
            Azimuth = ReportAzimuthAngle(m_CenterPoint, new Point(m_XPoint + OFFSET, m_YPoint + OFFSET), m_InnerCircle.Width / 2);

            DrawLightBeam(m_XPoint, m_YPoint);
        }

        /// <summary>
        /// Generates the highlight on the sphere, defines the GradientStop
        /// colors based on the Distance Beam is from the center
        /// </summary>
        private void DrawLightBeam(double x, double y)
        {
            m_RadGradBrush.Center = new Point(0.5, 0.5);
            m_RadGradBrush.GradientOrigin = new Point((x + OFFSET) / m_IlluminationCanvas.Height, (y + OFFSET) / m_IlluminationCanvas.Width);
            // The same brush is reused on every redraw, so the old stops must go or they would
            // accumulate.
            m_RadGradBrush.GradientStops.Clear();
            // FindResource throws if the key cannot be found from this control.
            m_RadGradBrush.GradientStops.Add(new GradientStop((Color)FindResource("C01"), 0.1));
            m_RadGradBrush.GradientStops.Add(new GradientStop((Color)FindResource("C17"), 1.0));
            m_RadGradBrush.SpreadMethod = GradientSpreadMethod.Repeat;
            m_RadGradBrush.Opacity = 0.3;

            m_InnerCircle.Fill = m_RadGradBrush;
        }
        #endregion Event Handlers

        #region Read Usr Input and Report Angles

        /// <summary>
        /// Calculates angles ranging from 0 to 90 degrees
        /// </summary>
        private double ReportAzimuthAngle(Point m, Point p, double radius)
        {
            // Maps distance from the center to elevation: the center gives 90, the given radius or
            // beyond gives 0, and in between, e.g. radius 100 at distance 50, acos(0.5) gives 60
            // degrees.
            if (m.X == p.X && m.Y == p.Y)
                return 90;

            double d = ReportDistance(m, p);

            if (d >= radius)
                return 0;

            return Math.Acos(d / radius) * 180 / Math.PI;
        }

        private double ReportElongationAngle(Point m, Point p)
        {
            double theta = 0;

            if (m.X == p.X && m.Y == p.Y)
                return Elongation;

            // Acos of the x offset over the distance gives 0 to 180 degrees; e.g. center (100,100)
            // and point (100,50) give 90, and since screen Y grows downward, a point below the
            // center is negated to -90.
            theta = (p.X - m.X) / Math.Sqrt(Math.Pow(p.Y - m.Y, 2) + Math.Pow(p.X - m.X, 2));
            theta = Math.Acos(theta) * 180 / Math.PI;

            if (p.Y > m.Y)
                theta = -theta;

            return theta;
        }

        /// <summary>
        /// Calculates the distance between two points, that in this application
        /// means the distance of a point from the center of the Target.
        /// </summary>
        private double ReportDistance(Point m, Point p)
        {
            if (m.X == p.X && m.Y == p.Y)
                return 0;

            return Math.Sqrt(Math.Pow(p.Y - m.Y, 2) + Math.Pow(p.X - m.X, 2));
        }
        #endregion Read Usr Input and Report Angles

        #region Place Light Source Thumb in Canvas
        /// <summary>
        /// Places the thumb from the new elongation and the current Azimuth; the radius is
        /// cos(azimuth) times half the canvas width, so 0 lands on the rim and 90 at the center.
        /// For example, width 200, azimuth 60 and elongation 0 put the thumb center 50 right of
        /// m_CenterPoint.
        /// </summary>
        private void SetElongationAngle(double elongation)
        {
            double a, x, relativeX,
                   b, y, relativeY;

            //The known angle, if it is zero, it will return a radius
            a = -Azimuth * Math.PI / 180;

            //radius is the known line
            x = Math.Cos(a) * (m_IlluminationCanvas.Width / 2);

            //(0,0) has changed due to the new center coordinates
            //This is simple trigonometry
            b = Math.Cos(elongation * Math.PI / 180);
            y = Math.Sin(elongation * Math.PI / 180);

            relativeX = b * x - OFFSET;
            // OFFSET is subtracted from X and added to the upward offset, which is then subtracted
            // from Y, so both turn the target center into the thumb's top-left.
            relativeY = y * x + OFFSET;

            Canvas.SetLeft(m_Thumb, m_CenterPoint.X + relativeX);
            Canvas.SetTop(m_Thumb, m_CenterPoint.Y - relativeY);
            DrawLightBeam(Canvas.GetLeft(m_Thumb), Canvas.GetTop(m_Thumb));
        }

        /// <summary>
        /// Works like SetElongationAngle, but the radius comes from the new azimuth and the
        /// direction from the current Elongation property.
        /// </summary>
        private void SetAzimuthAngle(double azimuth)
        {
            double a, x, relativeX,
                   b, y, relativeY;

            Point p = new Point(Canvas.GetLeft(m_Thumb) + OFFSET, Canvas.GetLeft(m_Thumb) + OFFSET);

            azimuth = azimuth * Math.PI / 180;

            a = Math.Cos(azimuth);
            x = a * (m_IlluminationCanvas.Width / 2);

            b = Math.Cos(Elongation * Math.PI / 180);
            y = Math.Sin(Elongation * Math.PI / 180);

            relativeX = b * x - OFFSET;
            relativeY = y * x + OFFSET;

            Canvas.SetLeft(m_Thumb, m_CenterPoint.X + relativeX);
            Canvas.SetTop(m_Thumb, m_CenterPoint.Y - relativeY);

            // Redraws from the same top-left just applied to the thumb.
            DrawLightBeam(m_CenterPoint.X + relativeX, m_CenterPoint.Y - relativeY);            
        }

        private void SetDistance(double distance)
        {
        }
        #endregion Place Light Source Thumb in Canvas
    }
}

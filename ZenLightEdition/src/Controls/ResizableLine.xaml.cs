/*
 * Draws a line (Line2) between Position1 and Position2, with a square grip beyond each end. Every
 * change is reported to PosObject as a scan field centre, a pixel length used as width, and an
 * angle in degrees. Dragging the line shifts both positions; the angle is then recomputed and the
 * grips are placed again from the positions. Dragging a grip goes the other way: Resize moves both
 * grips, SetLinePosition derives the positions from the grip centres, and fromResize keeps
 * UpdateStyle from moving the grips back meanwhile. currentAngle and LineLength are shared by the
 * angle calculation, grip placement and the reports.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

namespace IxbeRia.Controls
{
    public partial class ResizableLine : Canvas, IResizable
    {
        #region default dependency properties

        /// <summary>
        /// The ResizeGripSize dependency property.
        /// </summary>
        public static readonly DependencyProperty ResizeGripSizeProperty =
            DependencyProperty.Register(
                "ResizeGripSize",
                typeof(double),
                typeof(ResizableLine),
                new UIPropertyMetadata(8.0d, StyleChanged));

        /// <summary>
        /// Line start point dependency property.
        /// </summary>
        public static readonly DependencyProperty Position1Property =
            DependencyProperty.Register(
                "Position1",
                typeof(Point),
                typeof(ResizableLine),
                new UIPropertyMetadata(StyleChanged));

        /// <summary>
        /// Line end point dependency property.
        /// </summary>
        public static readonly DependencyProperty Position2Property =
            DependencyProperty.Register(
                "Position2",
                typeof(Point),
                typeof(ResizableLine),
                new UIPropertyMetadata(StyleChanged));

        /// <summary>
        /// The StrokeBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeBrushProperty =
            DependencyProperty.Register(
                "StrokeBrush",
                typeof(Brush),
                typeof(ResizableLine),
                new UIPropertyMetadata(StyleChanged));

        /// <summary>
        /// The StrokeThickness dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register(
                "StrokeThickness",
                typeof(double),
                typeof(ResizableLine),
                new UIPropertyMetadata(1.0d, StyleChanged));

        #endregion default dependency properties

        #region default dependency property management code

        /// <summary>
        /// Receives scan field updates from both kinds of drag; when it is null, the line only
        /// updates itself.
        /// </summary>
        public IPosition PosObject;

        /// <summary>
        /// True only while Resize writes positions derived from the grips. UpdateStyle then skips
        /// UpdateGripButtons, so the grips being dragged are not repositioned from those positions.
        /// </summary>
        private bool fromResize;

        /// <summary>
        /// 记录鼠标按下时的坐标。
        /// </summary>
        private Point mouseStartPoint;

        /// <summary>
        /// 表示正在进行拖动或移动操作。
        /// </summary>
        private bool ResizeStarted = false;

        /// <summary>
        /// Gets or sets the ResizeGripSize property.
        /// </summary>
        public double ResizeGripSize
        {
            get { return (double)GetValue(ResizeGripSizeProperty); }
            set
            {
                // Setting through this property calls UpdateStyle directly. The StyleChanged
                // callback calls it again when the value differs, and bindings or SetValue rely on
                // the callback alone.
                SetValue(ResizeGripSizeProperty, value);
                UpdateStyle();
            }
        }

        /// <summary>
        /// Gets or sets the StrokeBrush property.  
        /// </summary>
        public Brush StrokeBrush
        {
            get { return (Brush)GetValue(StrokeBrushProperty); }
            set
            {
                SetValue(StrokeBrushProperty, value);
                UpdateStyle();
            }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness property.  
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set
            {
                SetValue(StrokeThicknessProperty, value);
                UpdateStyle();
            }
        }

        /// <summary>
        /// Gets or sets the start of the line. 
        /// </summary>
        public Point Position1
        {
            get { return (Point)GetValue(Position1Property); }
            set
            {
                SetValue(Position1Property, value);
                UpdateStyle();
            }
        }

        /// <summary>
        /// Gets or sets the end of the line.  
        /// </summary>
        public Point Position2
        {
            get { return (Point)GetValue(Position2Property); }
            set
            {
                SetValue(Position2Property, value);
                UpdateStyle();
            }
        }

        public void StartResize()
        {
        }

        public void EndResize()
        {
        }

        /// <summary>
        /// Called with a grip's movement Diff and which grip moved. The other grip moves by the
        /// opposite amount, so the midpoint stays put while the length and angle change.
        /// </summary>
        public void Resize(Point Diff, IxbeRia.Controls.GripButtonPosition pos)
        {
            Point m_Point = Mouse.GetPosition(this);
            // While the pointer is outside the canvas's actual size, grip moves are ignored and
            // the grips stop following it.
            if (m_Point.X < 0 || m_Point.X > this.ActualWidth || m_Point.Y < 0 || m_Point.Y > this.ActualHeight)
            {
                return;
            }

            if (pos == GripButtonPosition.gripButtonPositionLeftMiddle)
            {
                // Example: Diff (5, 0) on the left grip moves it 5 to the right and the right grip
                // 5 to the left, shortening a horizontal line by 10.
                Canvas.SetLeft(GripButtonLeft, Canvas.GetLeft(GripButtonLeft) + Diff.X);
                Canvas.SetTop(GripButtonLeft, Canvas.GetTop(GripButtonLeft) + Diff.Y);
                Canvas.SetLeft(GripButtonRight, Canvas.GetLeft(GripButtonRight) - Diff.X);
                Canvas.SetTop(GripButtonRight, Canvas.GetTop(GripButtonRight) - Diff.Y);
            }
            else
            {
                Canvas.SetLeft(GripButtonRight, Canvas.GetLeft(GripButtonRight) + Diff.X);
                Canvas.SetTop(GripButtonRight, Canvas.GetTop(GripButtonRight) + Diff.Y);
                Canvas.SetLeft(GripButtonLeft, Canvas.GetLeft(GripButtonLeft) - Diff.X);
                Canvas.SetTop(GripButtonLeft, Canvas.GetTop(GripButtonLeft) - Diff.Y);
            }

            fromResize = true;
            // Rebuilds Position1 and Position2 from the new grip centres. Their setters run
            // UpdateStyle, which refreshes Line2 but leaves the grips alone because fromResize is
            // set.
            SetLinePosition();
            if (PosObject != null)
            {
                // The centre is the midpoint, e.g. (50, 0) for ends (0, 0) and (100, 0). The width
                // is the length in pixels (100), and the angle comes from CalcCurrentAngle (360 for
                // that level line).
                PosObject.SetScanFieldPosition(new Point((Position2.X - Position1.X) / 2.0f + Position1.X, (Position2.Y - Position1.Y) / 2.0f + Position1.Y));
                CalcCurrentAngle();
                double l_pixelLength = Math.Sqrt((Position2.X - Position1.X) * (Position2.X - Position1.X)
                    + (Position2.Y - Position1.Y) * (Position2.Y - Position1.Y));
                PosObject.SetScanFieldWidth(l_pixelLength);
                PosObject.SetScanFieldAngle(currentAngle);
            }
            // Cleared afterwards so that later position changes move the grips again.
            fromResize = false;

        }

        #endregion default dependency property management code

        #region default event form handlers

        /// <summary>
        /// Gets called when a dependency property of this line instance changes.
        /// </summary>
        private static void StyleChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Access the instance that fired the event, note well how ugly 
            // and cumbersome this code looks.  This is why all dependency 
            // properties need to be encapsulated behind a real property.
            ((ResizableLine)(d)).UpdateStyle();
        }

        /// <summary>
        /// This method updates the style information of this control.  
        /// This way the layout decisions stay encapsulated as part of the control.
        /// </summary>
        private void UpdateStyle()
        {
            // Grips are squares with sides of ResizeGripSize; the same size is also the gap
            // between each grip centre and the line end.
            GripButtonLeft.Width = ResizeGripSize;
            GripButtonLeft.Height = ResizeGripSize;
            GripButtonRight.Width = ResizeGripSize;
            GripButtonRight.Height = ResizeGripSize;

            try
            {
                Line2.X1 = Position1.X;
                Line2.Y1 = Position1.Y;
                Line2.X2 = Position2.X;
                Line2.Y2 = Position2.Y;
            }
            catch
            {
            }

            if (StrokeBrush != null)
            {
                // Line2 gets a copy of the brush, so changes made later to the brush object itself
                // do not reach the line until StrokeBrush is set again.
                Line2.Stroke = StrokeBrush.Clone();
            }
            Line2.StrokeThickness = StrokeThickness;

            // Also refreshes LineLength, which UpdateGripButtons reads next.
            CalcCurrentAngle();

            if (!fromResize)
            {
                UpdateGripButtons();
            }
        }


        /// <summary>
        /// Places each grip centre on the line's direction at LineLength / 2 + ResizeGripSize from
        /// the midpoint: the right grip along currentAngle, the left grip along currentAngle + 180.
        /// Example: ends (0, 0) and (100, 0) with grip size 8 give radius 58 and centres (108, 0)
        /// and (-8, 0). Canvas.Left is then 104 and -12, with Top -4.
        /// </summary>
        private void UpdateGripButtons()
        {
            double sita = 0;

            double radium = LineLength / 2 + ResizeGripSize;
            // currentAngle is in degrees; this converts it to radians for Sin and Cos.
            sita = 2 * Math.PI * currentAngle / 360.0f;
            double y = radium * Math.Sin(sita);
            double x = radium * Math.Cos(sita);
            x = x + Position1.X + ((Position2.X - Position1.X) / 2.0f);
            y = y + Position1.Y + ((Position2.Y - Position1.Y) / 2.0f);
            // Canvas.Left and Top set a grip's top-left corner, so half the grip size is
            // subtracted to centre the grip on the computed point.
            x = x - ResizeGripSize / 2.0f;
            y = y - ResizeGripSize / 2.0f;

            Canvas.SetLeft(GripButtonRight, x);
            Canvas.SetTop(GripButtonRight, y);

            sita = 2 * Math.PI * (currentAngle + 180) / 360.0f;
            y = radium * Math.Sin(sita);
            x = radium * Math.Cos(sita);
            x = x + Position1.X + ((Position2.X - Position1.X) / 2.0f);
            y = y + Position1.Y + ((Position2.Y - Position1.Y) / 2.0f);
            x = x - ResizeGripSize / 2.0f;
            y = y - ResizeGripSize / 2.0f;

            Canvas.SetLeft(GripButtonLeft, x);
            Canvas.SetTop(GripButtonLeft, y);
        }

        #endregion default event handlers

        /// <summary>
        /// UpdateStyle runs once after the XAML is loaded, so Line2 and the grips reflect the
        /// default values before any property is set.
        /// </summary>
        public ResizableLine()
        {
            InitializeComponent();
            UpdateStyle();

            GripButtonLeft.ConnectParent(this);
            GripButtonRight.ConnectParent(this);

            fromResize = false;

        }

        /// <summary>
        /// Places the grips again once loaded, from whatever positions were set by then.
        /// </summary>
        private void OnControlLoaded(object sender, EventArgs e)
        {
            CalcCurrentAngle();
            UpdateGripButtons();
        }

        /// <summary>
        /// Inverse of UpdateGripButtons: takes the two grip centres and steps inward by
        /// ResizeGripSize along the line through them to get Position1 and Position2. Example:
        /// centres (-8, 0) and (108, 0) with grip size 8 give slope 0, c 8 and d 0, so the ends are
        /// (0, 0) and (100, 0).
        /// </summary>
        private void SetLinePosition()
        {
            double x1 = Canvas.GetLeft(GripButtonLeft) + ResizeGripSize / 2.0f;
            double y1 = Canvas.GetTop(GripButtonLeft) + ResizeGripSize / 2.0f;
            double x2 = Canvas.GetLeft(GripButtonRight) + ResizeGripSize / 2.0f;
            double y2 = Canvas.GetTop(GripButtonRight) + ResizeGripSize / 2.0f;

            // c and d are the x and y parts of a step of length ResizeGripSize along a line of
            // slope tempk. For slope 1 and size 8, both are about 5.66.
            double tempk = (y2 - y1) / (x2 - x1);
            double c = Math.Sqrt(ResizeGripSize * ResizeGripSize / (tempk * tempk + 1));
            double d = tempk * c;
            if (x1 == x2)
            {
                c = 0;
                d = y1 <= y2 ? ResizeGripSize : -ResizeGripSize;
            }
            if (x1 <= x2) //求出直线的起点和终点坐标
            {
                // With the left grip at or left of the right grip, each end is stepped toward the
                // other grip.
                Point p1 = new Point(x1 + c, y1 + d);
                Point p2 = new Point(x2 - c, y2 - d);
                // If the stepped ends have crossed, both positions are set to one
                // point, giving a zero-length line.
                if ((p2.X - p1.X) * (x2 - x1) + (p2.Y - p1.Y) * (y2 - y1) <= 0)
                {
                    Position1 = new Point((x1 + x2) / 2, (y1 + y2) / 2);
                    Position2 = Position1;
                }
                else
                {
                    Position1 = p1;
                    Position2 = p2;
                }
            }
            else
            {
                // Mirror case for a left grip lying to the right of the right grip: the steps are
                // taken in the opposite direction.
                Point p1 = new Point(x1 - c, y1 - d);
                Point p2 = new Point(x2 + c, y2 + d);
                if ((p2.X - p1.X) * (x2 - x1) + (p2.Y - p1.Y) * (y2 - y1) <= 0)
                {
                    Position1 = new Point((x1 + x2) / 2, (y1 + y2) / 2);
                    Position2 = Position1;

                }
                else
                {
                    Position1 = p1;
                    Position2 = p2;
                }
            }
        }

        private double currentAngle;

        private double LineLength;
        /// <summary>
        /// Sets LineLength and currentAngle for the direction from Position1 to Position2. The
        /// angle is in degrees above 0 and up to 360, with y pointing down as on screen. Examples:
        /// a step of (3, 4) gives asin(0.8) = 53.13; (-3, -4) gives 180 - (-53.13) = 233.13; (3,
        /// -4) gives 360 - 53.13 = 306.87.
        /// </summary>
        private void CalcCurrentAngle()
        {
            double deltaX = Position2.X - Position1.X;
            double deltaY = Position2.Y - Position1.Y;
            LineLength = Math.Sqrt(deltaY * deltaY + deltaX * deltaX);
            // A zero-length line keeps the previous currentAngle; only LineLength is updated.
            if (LineLength <= 0) return;

            // Asin is only called with a ratio within -1 to 1; otherwise the previous angle is
            // kept.
            if (deltaY / LineLength > 1 || deltaY / LineLength < -1)
                return;

            currentAngle = Math.Asin(deltaY / LineLength);

            currentAngle = 360 * currentAngle / (2 * Math.PI);
            // Asin alone covers only -90 to 90 degrees. For ends to the left (deltaX <= 0), the
            // angle becomes 180 - a, giving 90 to 270 whatever the sign of deltaY.
            if (deltaX <= 0)
            {
                if (deltaY <= 0)
                {
                    currentAngle = 180 - currentAngle;
                }
                else
                {
                    currentAngle = 180 - currentAngle;
                }
            }
            else
            {
                // Ends to the right that point up or lie level get 360 added, so a level line to
                // the right reports 360 rather than 0.
                if (deltaY <= 0) //4
                {
                    currentAngle = 360 + currentAngle;
                }
            }
        }

        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Pressing on the line starts a move. Capturing the mouse keeps move and up events coming
        /// to this element after the pointer leaves it.
        /// </summary>
        private void LineMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(this);
            mouseStartPoint = p;
            ResizeStarted = true;

            (sender as UIElement).CaptureMouse();
        }

        private void LineMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            ResizeStarted = false;
            EndResize();
        }

        /// <summary>
        /// Moves the whole line by the pointer's movement since the last handled move, keeping its
        /// length and angle.
        /// </summary>
        private void LineMouseMove(object sender, MouseEventArgs e)
        {
            if (ResizeStarted)
            {
                Point m_Point = e.GetPosition(this);
                // Points outside the canvas are skipped without advancing mouseStartPoint, so the
                // offset built up meanwhile is applied on the next move inside it.
                if (m_Point.X < 0 || m_Point.X > this.ActualWidth || m_Point.Y < 0 || m_Point.Y > this.ActualHeight)
                {
                    return;
                }

                double diffX = m_Point.X - mouseStartPoint.X;
                double diffY = m_Point.Y - mouseStartPoint.Y;
                Point p1 = this.Position1;
                Point p2 = this.Position2;

                p1.X += diffX;
                p1.Y += diffY;
                p2.X += diffX;
                p2.Y += diffY;

                // Advancing the start point by the applied offset makes each move incremental.
                // Example: start (10, 10) with the pointer at (15, 12) shifts both ends by (5, 2),
                // and the start becomes (15, 12).
                mouseStartPoint.X += diffX;
                mouseStartPoint.Y += diffY;

                // Each setter runs UpdateStyle, which redraws Line2 and, since fromResize is false
                // here, moves the grips to the new positions.
                this.Position1 = p1;
                this.Position2 = p2;

                CalcCurrentAngle();
                UpdateGripButtons();

                if (PosObject != null)
                {
                    // Reports the same centre, width and angle that Resize reports after a grip
                    // drag.
                    PosObject.SetScanFieldPosition(new Point((Position2.X - Position1.X) / 2.0f + Position1.X, (Position2.Y - Position1.Y) / 2.0f + Position1.Y));
                    double l_pixelLength = Math.Sqrt((Position2.X - Position1.X) * (Position2.X - Position1.X)
                        + (Position2.Y - Position1.Y) * (Position2.Y - Position1.Y));
                    PosObject.SetScanFieldWidth(l_pixelLength);
                    PosObject.SetScanFieldAngle(currentAngle);
                }
            }
        }
    }
}

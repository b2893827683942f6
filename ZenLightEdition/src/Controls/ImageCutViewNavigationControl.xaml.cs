/*
 * Draws a unit cube in an oblique projection, finds where a movable cut plane meets its twelve
 * edges, and paints the cut polygon, the filled or dashed faces, a normal stub and a yaw dial.
 * Mouse drags feed drag states that DetermineNormalVectorOfImagePlane turns into
 * planeNormalVector, while the slider shifts planePositionVector along a diagonal chosen by the
 * normal's signs. From the normal the control writes Pitch, Yaw and the X/Y/Z positions; outside
 * changes to those come back through PlaneAnglesChanged and PlaneXYZPositionChanged, with
 * lockPlanePosition blocking echoes of its own writes. OnRender must run before hit testing, since
 * it rebuilds the intersections and cutPlane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using IxbeRia.Controls.Util;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ImageCutViewNavigationControl.xaml
    /// </summary>
    public partial class ImageCutViewNavigationControl : UserControl
    {
        #region Dependency Properties
        /// <summary>
        /// Bitmap painted at 0.3 opacity over the cut polygon in OnRender when it is not null. It
        /// is registered without metadata, so a new image appears only when something else triggers
        /// a render.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(BitmapImage), typeof(ImageCutViewNavigationControl));

        /// <summary>
        /// Tilt of the cut plane in whole degrees, two-way by default.
        /// GetNormalVectorFromPitchAndYaw negates it and uses it as the angle between the normal
        /// and -Z, so Pitch 0 gives the normal (0,0,-1) whatever Yaw is. Values the control writes
        /// itself are truncated toward zero from the exact angle.
        /// </summary>
        public static readonly DependencyProperty PitchProperty =
            DependencyProperty.Register("Pitch", typeof(int), typeof(ImageCutViewNavigationControl),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PlaneAnglesChanged));

        /// <summary>
        /// Rotation of the normal around the Z axis in whole degrees, also negated before use. It
        /// only changes the normal when Pitch is not 0, and it sets where the marker sits on the
        /// dial in OnRender.
        /// </summary>
        public static readonly DependencyProperty YawProperty =
            DependencyProperty.Register("Yaw", typeof(int), typeof(ImageCutViewNavigationControl),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PlaneAnglesChanged));

        /// <summary>
        /// Shows or collapses both slider and icon in OnRender. While false,
        /// PlaneXYZPositionChanged drives the slider from the X/Y/Z positions; while true, outside
        /// position changes are ignored. No change callback or render flag is registered, so a new
        /// value takes effect at the next render.
        /// </summary>
        public static readonly DependencyProperty IsSliderVisibleProperty =
            DependencyProperty.Register("IsSliderVisible", typeof(bool), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(true));

        /// <summary>
        /// Slice index along X inside MinPositionX..MaxPositionX. SetCurrentPositionsXYZ writes it
        /// from the slider; an outside change runs PlaneXYZPositionChanged, as does a change to any
        /// Min or Max bound below.
        /// </summary>
        public static readonly DependencyProperty PositionXProperty =
            DependencyProperty.Register("PositionX", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        /// <summary>
        /// Upper bound of the X range. PlaneXYZPositionChanged does nothing while it equals
        /// MinPositionX, because the range width is used as a divisor.
        /// </summary>
        public static readonly DependencyProperty MaxPositionXProperty =
            DependencyProperty.Register("MaxPositionX", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        public static readonly DependencyProperty MinPositionXProperty =
            DependencyProperty.Register("MinPositionX", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        /// <summary>
        /// Y counterpart of PositionX, with its own Min and Max bounds handled the same way.
        /// </summary>
        public static readonly DependencyProperty PositionYProperty =
            DependencyProperty.Register("PositionY", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        public static readonly DependencyProperty MaxPositionYProperty =
            DependencyProperty.Register("MaxPositionY", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        public static readonly DependencyProperty MinPositionYProperty =
            DependencyProperty.Register("MinPositionY", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        /// <summary>
        /// Like X and Y, Z is counted up from MinPositionZ when the normal's Z component is
        /// positive and down from MaxPositionZ otherwise, both when the control writes it and when
        /// it reads it back.
        /// </summary>
        public static readonly DependencyProperty PositionZProperty =
            DependencyProperty.Register("PositionZ", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        public static readonly DependencyProperty MaxPositionZProperty =
            DependencyProperty.Register("MaxPositionZ", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        public static readonly DependencyProperty MinPositionZProperty =
            DependencyProperty.Register("MinPositionZ", typeof(int), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(0, PlaneXYZPositionChanged));

        /// <summary>
        /// Fill for the face at Z = 0, used directly by DrawFrontOfSolid for the part of that face
        /// that stays solid.
        /// </summary>
        public static readonly DependencyProperty FrontBrushProperty =
            DependencyProperty.Register("FrontBrush", typeof(Brush), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(Brushes.DarkGray));

        /// <summary>
        /// Fill for the face at X = 1, drawn by DrawSideOfSolid.
        /// </summary>
        public static readonly DependencyProperty SideBrushProperty =
            DependencyProperty.Register("SideBrush", typeof(Brush), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(Brushes.Gray));

        /// <summary>
        /// Fill for the face at Y = 0, which the projection puts on top; drawn by DrawTopOfSolid.
        /// </summary>
        public static readonly DependencyProperty TopBrushProperty =
            DependencyProperty.Register("TopBrush", typeof(Brush), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(Brushes.SlateGray));

        /// <summary>
        /// Colour of the dashed outlines, the back edges, the dial circle and the normal's end dot.
        /// It is cloned before its opacity is set to 0.7, because a frozen brush such as the
        /// default can't be changed in place.
        /// </summary>
        public static readonly DependencyProperty EdgeBrushProperty =
            DependencyProperty.Register("EdgeBrush", typeof(Brush), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(Brushes.White));

        /// <summary>
        /// Colour of the cut polygon's border, the normal line and the yaw arrow; only the border
        /// uses a 0.7-opacity clone.
        /// </summary>
        public static readonly DependencyProperty FrameBrushProperty =
            DependencyProperty.Register("FrameBrush", typeof(Brush), typeof(ImageCutViewNavigationControl), new UIPropertyMetadata(Brushes.Blue));
        #endregion

        #region Private variables
        /// <summary>
        /// Visual child 0, placed left of the slider below the cube; its Width also sets the
        /// slider's width in the constructor.
        /// </summary>
        private IxbeRia.Resources.Icons.ImageViewsCutView icon = new IxbeRia.Resources.Icons.ImageViewsCutView();
        /// <summary>
        /// Visual child 1. Its Value, from -0.5 to 0.5, is the plane's offset from the cube centre
        /// along the translation line; PlaneXYZPositionChanged writes it and SetCurrentPositionsXYZ
        /// reads it.
        /// </summary>
        private Slider slider = new Slider();
        /// <summary>
        /// Number reported by VisualChildrenCount; it must match the cases handled in
        /// GetVisualChild.
        /// </summary>
        private int controlCount = 2;

        //Settings for 2D projection and margins
        private double topMargin = 30;
        /// <summary>
        /// Pixel offsets that Get2DFrom3DCoordinates adds to absolute points. MeasureOverride and
        /// ArrangeOverride use the same values, so changing one shifts drawing and layout together.
        /// </summary>
        private double leftMargin = 35;

        //Dimensions of the solid (in pixel)
        private double solidWidth = 87;
        private double solidHeight = 87;
        /// <summary>
        /// Width and height are the projected size of the front face; depth is how far the back
        /// face is shifted right and up. With the defaults the cube spans 122 by 122 pixels.
        /// </summary>
        private double solidDepth = 35;

        /// <summary>
        /// Set while SetCurrentPositionsXYZ and GetPitchAndYawFromNormalVector write dependency
        /// properties, so PlaneAnglesChanged and PlaneXYZPositionChanged skip work they would
        /// otherwise redo from those rounded values. It is a plain flag that each writer resets to
        /// false at its end, so one writer must not run inside another.
        /// </summary>
        private bool lockPlanePosition = false;

        //Mouse action settings
        private Point mouseDownPosition = new Point(-1, -1);
        /// <summary>
        /// Committed drag offsets in pixels, kept within ±verticalMax and ±horizontalMax.
        /// DetermineNormalVectorOfImagePlane maps state plus change linearly to an angle, so a full
        /// limit means 90 degrees. GetNormalVectorFromPitchAndYaw rewrites them when the angles
        /// change from outside.
        /// </summary>
        private double verticalState = 0;
        private double horizontalState = 0;
        /// <summary>
        /// Offsets of the drag in progress relative to mouseDownPosition, already clamped.
        /// OnMouseLeftButtonUp folds them into the states and zeroes them.
        /// </summary>
        private double verticalChange = 0;
        private double horizontalChange = 0;
        /// <summary>
        /// Both set in the constructor to half of width plus depth, 61 pixels with the defaults.
        /// </summary>
        private double verticalMax;
        private double horizontalMax;

        //Plane section adjustment
        private Vector3D planePositionVector = new Vector3D(0.5, 0.5, 0.5);
        /// <summary>
        /// Normal of the cut plane, a unit vector in every path that sets it. The face methods
        /// outline faces on the side it points to with dashes and fill faces on the other side.
        /// </summary>
        private Vector3D planeNormalVector;
        /// <summary>
        /// Scratch values set by SetEdgeLineParameters and read right after in
        /// DetermineIntersectionOfPlaneWithLine: the edge's start corner and its unit direction.
        /// </summary>
        private Vector3D linePositionVector;
        private Vector3D lineDirectionVector;
        /// <summary>
        /// Points where the plane meets the cube edges, with no near-duplicates. Each OnRender
        /// rebuilds it and orders it into a polygon, then the face and back-edge methods read it.
        /// </summary>
        private List<Vector3D> intersectionVectors = new List<Vector3D>();

        //Cut plane for mouse actions
        private DrawingVisual cutPlane;
        #endregion

        /// <summary>
        /// Creates the two children and derives the starting normal from zero drag states, which
        /// gives (0,0,-1) and a plane through the cube centre.
        /// </summary>
        public ImageCutViewNavigationControl()
        {
            InitializeComponent();

            // Both equal the registered default of 0, so no change callback runs here; the normal
            // comes from DetermineNormalVectorOfImagePlane below instead.
            Pitch = 0;
            Yaw = 0;

            // Half of width plus depth: with 87 and 35 this is 61, the drag distance that maps to
            // a 90-degree tilt.
            horizontalMax = 0.5 * (solidWidth + solidDepth);
            verticalMax = 0.5 * (solidHeight + solidDepth);

            // The range -0.5..0.5 keeps planePositionVector inside the unit cube, since each
            // component of the translation line is -1, 0 or 1.
            slider.Minimum = -0.5;
            slider.Maximum = 0.5;
            slider.Value = 0;
            // 122 minus the icon width minus a 10-pixel gap, so icon, gap and slider together span
            // the cube's projected width as laid out in ArrangeOverride.
            slider.Width = solidWidth + solidDepth - icon.Width - 10;

            // Every later value change, whether from a reset or from PlaneXYZPositionChanged,
            // passes through Slider_ValueChanged and moves the plane.
            slider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(Slider_ValueChanged);

            // Runs with all drag states at 0, which hits the first special case, and also sets
            // planePositionVector from the slider's value of 0.
            DetermineNormalVectorOfImagePlane();

            // Registering both as visual and logical children lets them take part in layout,
            // rendering and input and inherit property values from this control.
            AddVisualChild(slider);
            AddVisualChild(icon);

            AddLogicalChild(slider);
            AddLogicalChild(icon);

        }

        public BitmapImage Image
        {
            get
            {
                return (BitmapImage)GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        public int Pitch
        {
            get
            {
                return (int)GetValue(PitchProperty);
            }
            set
            {
                SetValue(PitchProperty, value);
            }
        }

        public int Yaw
        {
            get
            {
                return (int)GetValue(YawProperty);
            }
            set
            {
                SetValue(YawProperty, value);
            }
        }

        public bool IsSliderVisible
        {
            get
            {
                return (bool)GetValue(IsSliderVisibleProperty);
            }
            set
            {
                SetValue(IsSliderVisibleProperty, value);
            }
        }

        public int PositionX
        {
            get
            {
                return (int)GetValue(PositionXProperty);
            }
            set
            {
                SetValue(PositionXProperty, value);
            }
        }

        public int MaxPositionX
        {
            get
            {
                return (int)GetValue(MaxPositionXProperty);
            }
            set
            {
                SetValue(MaxPositionXProperty, value);
            }
        }

        public int MinPositionX
        {
            get
            {
                return (int)GetValue(MinPositionXProperty);
            }
            set
            {
                SetValue(MinPositionXProperty, value);
            }
        }

        public int PositionY
        {
            get
            {
                return (int)GetValue(PositionYProperty);
            }
            set
            {
                SetValue(PositionYProperty, value);
            }
        }

        public int MaxPositionY
        {
            get
            {
                return (int)GetValue(MaxPositionYProperty);
            }
            set
            {
                SetValue(MaxPositionYProperty, value);
            }
        }

        public int MinPositionY
        {
            get
            {
                return (int)GetValue(MinPositionYProperty);
            }
            set
            {
                SetValue(MinPositionYProperty, value);
            }
        }

        public int PositionZ
        {
            get
            {
                return (int)GetValue(PositionZProperty);
            }
            set
            {
                SetValue(PositionZProperty, value);
            }
        }

        public int MaxPositionZ
        {
            get
            {
                return (int)GetValue(MaxPositionZProperty);
            }
            set
            {
                SetValue(MaxPositionZProperty, value);
            }
        }

        public int MinPositionZ
        {
            get
            {
                return (int)GetValue(MinPositionZProperty);
            }
            set
            {
                SetValue(MinPositionZProperty, value);
            }
        }

        public Brush FrontBrush
        {
            get
            {
                return (Brush)GetValue(FrontBrushProperty);
            }
            set
            {
                SetValue(FrontBrushProperty, value);
            }
        }

        public Brush SideBrush
        {
            get
            {
                return (Brush)GetValue(SideBrushProperty);
            }
            set
            {
                SetValue(SideBrushProperty, value);
            }
        }

        public Brush TopBrush
        {
            get
            {
                return (Brush)GetValue(TopBrushProperty);
            }
            set
            {
                SetValue(TopBrushProperty, value);
            }
        }

        public Brush EdgeBrush
        {
            get
            {
                return (Brush)GetValue(EdgeBrushProperty);
            }
            set
            {
                SetValue(EdgeBrushProperty, value);
            }
        }

        public Brush FrameBrush
        {
            get
            {
                return (Brush)GetValue(FrameBrushProperty);
            }
            set
            {
                SetValue(FrameBrushProperty, value);
            }
        }


        /// <summary>
        /// Only the icon and slider are reported as children; the cube itself is drawn directly in
        /// OnRender.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return controlCount;
            }
        }

        /// <summary>
        /// Recomputes the plane point from the new value and requests a redraw; the X/Y/Z positions
        /// are not rewritten here.
        /// </summary>
        protected void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SetPlanePositionVector();

            InvalidateVisual();
        }

        /// <summary>
        /// A drag starts only when the press lands on the last rendered cut plane or its normal
        /// marker. Otherwise the sentinel (-1, -1) marks no drag and OnMouseMove ignores movement.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Point cursorPosition = e.GetPosition(this);
            // cutPlane holds the same geometry, drawn in control coordinates by the previous
            // OnRender, so the cursor point needs no conversion.
            HitTestResult isInPlane = VisualTreeHelper.HitTest(cutPlane, cursorPosition);

            if (isInPlane != null)
            {
                mouseDownPosition = new Point(cursorPosition.X, cursorPosition.Y);
                // Capture keeps move and button-up events coming while the pointer is outside the
                // control, so the drag still ends in OnMouseLeftButtonUp.
                CaptureMouse();
            }
            else
            {
                mouseDownPosition = new Point(-1, -1);
            }
        }

        /// <summary>
        /// Computes the drag offset from the press point, clamps it so state plus change stays
        /// within the vertical and horizontal limits, then rebuilds the normal and the outputs.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if ((e.LeftButton == MouseButtonState.Pressed) && (mouseDownPosition.X != -1) && (mouseDownPosition.Y != -1))
            {
                Point currentMousePosition = e.GetPosition(this);
                // Screen Y grows downward, so dragging down gives a positive vertical change and a
                // positive Y component in the normal.
                verticalChange = currentMousePosition.Y - mouseDownPosition.Y;
                horizontalChange = currentMousePosition.X - mouseDownPosition.X;

                //Check for valid boundaries
                if (Math.Abs(verticalState + verticalChange) > verticalMax)
                {
                    // Trims the change so the total lands exactly on the limit: with verticalState
                    // 50, a 20-pixel drag would give 70, above 61, so the change becomes 61 - 50 =
                    // 11.
                    verticalChange = Math.Sign(verticalChange) * verticalMax - verticalState;
                }

                // Below the vertical limit the horizontal offset is clamped the same way. At the
                // limit the tilt is a full 90 degrees, DetermineNormalVectorOfImagePlane ignores
                // yaw there, and the horizontal change is dropped.
                if (Math.Abs(verticalState + verticalChange) < verticalMax)
                {
                    if (Math.Abs(horizontalState + horizontalChange) > horizontalMax)
                    {
                        horizontalChange = Math.Sign(horizontalChange) * horizontalMax - horizontalState;
                    }
                }
                else
                {
                    horizontalChange = 0;
                }

                // Applies the uncommitted change right away; the states themselves change only on
                // button release.
                UpdateNavigationView();
            }
        }

        /// <summary>
        /// Ends the drag and commits the pending change into the states. Both changes are zero when
        /// no drag was active, so a release without a drag leaves the states as they were.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            mouseDownPosition = new Point(-1, -1);

            double temporaryState = verticalState + verticalChange;
            // Only the upper limit is applied here; the lower one relies on the clamping already
            // done in OnMouseMove.
            verticalState = Math.Min(temporaryState, verticalMax);
            verticalChange = 0;

            temporaryState = horizontalState + horizontalChange;
            horizontalState = Math.Min(temporaryState, horizontalMax);
            horizontalChange = 0;

            ReleaseMouseCapture();
        }

        /// <summary>
        /// Returns Pitch, Yaw and the slider to zero, then redraws.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            SetDefaultCutPlane();

            InvalidateVisual();
        }

        /// <summary>
        /// Index 0 is the icon and 1 the slider, in step with controlCount; any other index throws.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            switch (index)
            {
                case 0:
                    return icon;
                case 1:
                    return slider;
                default:
                    throw new ArgumentOutOfRangeException("index");
            }
        }

        /// <summary>
        /// Measures each child against the offered size, then reports a fixed size built from the
        /// margins and cube dimensions plus the taller child.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            for (int i = 0; i < VisualChildrenCount; i++)
            {
                UIElement visual = GetVisualChild(i) as UIElement;
                if (visual != null)
                {
                    // Negative space is clamped to zero before it reaches the child.
                    Size size = new Size(Math.Max(0, constraint.Width), Math.Max(0, constraint.Height));
                    visual.Measure(size);
                }
            }

            // With the defaults the width is 2 × 35 + 87 + 35 = 192 and the height is 3 × 30 + 87
            // + 35 = 212 plus the taller of slider and icon.
            double measureWidth = 2 * leftMargin + solidWidth + solidDepth;
            double measureHeight = 3 * topMargin + solidHeight + solidDepth + Math.Max(slider.DesiredSize.Height, icon.DesiredSize.Height);

            return new Size(measureWidth, measureHeight);
        }

        /// <summary>
        /// Places icon and slider on one row below the cube and returns the whole offered size.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // 30 + 87 + 35 = 152, the bottom of the cube's projection; adding topMargin puts the
            // row at y = 182.
            double yTranslationToIcon = topMargin + solidHeight + solidDepth;

            UIElement visual = (UIElement)GetVisualChild(0);

            double iconWidth = visual.DesiredSize.Width;
            Size size = new Size(visual.DesiredSize.Width, visual.DesiredSize.Height);
            Point point = new Point(leftMargin, yTranslationToIcon + topMargin);
            visual.Arrange(new Rect(point, size));

            iconWidth = visual.DesiredSize.Width;

            visual = (UIElement)GetVisualChild(1);
            size = new Size(visual.DesiredSize.Width, visual.DesiredSize.Height);
            // The slider starts 10 pixels right of the icon's desired width, the same gap the
            // constructor subtracted when sizing the slider.
            point = new Point(leftMargin + iconWidth + 10, yTranslationToIcon + topMargin);
            visual.Arrange(new Rect(point, size));

            return arrangeBounds;
        }

        /// <summary>
        /// Order matters: the cut polygon and its normal are drawn first so the faces painted after
        /// them cover whatever lies behind solid faces, then the back edges and the yaw dial go on
        /// top. It also rebuilds intersectionVectors and cutPlane, which the face methods and the
        /// mouse code read.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            //Draw hitable area to trigger mouse events
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(new Point(leftMargin, topMargin), new Size(solidWidth + solidDepth, solidHeight + solidDepth)));

            //Render all solid parts
            if (IsSliderVisible == true)
            {
                // Collapsed children report a zero desired size, so a later measure drops the
                // child row from the height.
                slider.Visibility = Visibility.Visible;
                icon.Visibility = Visibility.Visible;
            }
            else
            {
                slider.Visibility = Visibility.Collapsed;
                icon.Visibility = Visibility.Collapsed;
            }

            // Intersections are rebuilt from the current normal and plane point on each render,
            // then ordered so consecutive points share a cube face and trace the polygon's
            // outline.
            GetListOfIntersetionVectors();
            SortIntersectionVectors();

            PathFigure pathFigure = new PathFigure();
            // Relies on at least one intersection; the plane point stays inside the unit cube
            // because of the slider range.
            pathFigure.StartPoint = Get2DFrom3DCoordinates(intersectionVectors[0]);
            pathFigure.IsClosed = true;

            for (int i = 1; i < intersectionVectors.Count; i++)
            {
                LineSegment lineSegment = new LineSegment(Get2DFrom3DCoordinates(intersectionVectors[i]), true);
                pathFigure.Segments.Add(lineSegment);
            }

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);

            // Cloned so the 0.7 opacity does not change the FrameBrush value itself.
            Brush frameBrush = FrameBrush.Clone();
            frameBrush.Opacity = 0.7;
            Pen pen = new Pen(frameBrush, 1);

            Brush brush = Brushes.DarkBlue.Clone();
            brush.Opacity = 0.3;
            // With an image the polygon is filled by an ImageBrush, which by default stretches the
            // bitmap over the polygon's bounding box; without one a translucent dark blue fill is
            // used.
            if(Image != null)
            {
                ImageBrush imageBrush = new ImageBrush(Image);
                imageBrush.Opacity = 0.3;
                drawingContext.DrawGeometry(imageBrush, pen, pathGeometry);
            }
            else
            {
                drawingContext.DrawGeometry(brush, pen, pathGeometry);
            }


            //Draw Normal in plane position
            Point startLine = Get2DFrom3DCoordinates(planePositionVector);
            // The normal is projected as a relative offset without margins and scaled by 0.2 to a
            // short stub: for (0,0,-1) the offset is (35 × -0.2, -35 × -0.2) = (-7, 7), so the
            // stub points down and left from the plane point.
            double normalLength = 0.2;
            Point normalLine = Get2DFrom3DCoordinates(normalLength * planeNormalVector, false);
            Point endPoint = new Point(startLine.X + normalLine.X, startLine.Y + normalLine.Y);

            Pen normalPen = new Pen(FrameBrush, 2);
            drawingContext.DrawLine(normalPen, startLine, endPoint);
            drawingContext.DrawEllipse(EdgeBrush, new Pen(Brushes.White, 1.5), endPoint, 3, 3);

            //Set cutPlane for mouse events
            cutPlane = new DrawingVisual();
            // cutPlane is a separate DrawingVisual that is never shown; it repeats the polygon and
            // the normal marker so OnMouseLeftButtonDown can hit-test them. It is replaced on each
            // render and uses the plain fill even when an image is shown.
            DrawingContext drawingContext2 = this.cutPlane.RenderOpen();

            //Set the brush:
            brush = Brushes.DarkBlue.Clone();
            brush.Opacity = 0.3;

            //Draw the Plane:
            drawingContext2.DrawGeometry(brush, pen, pathGeometry);
            drawingContext2.DrawLine(normalPen, startLine, endPoint);
            drawingContext2.DrawEllipse(EdgeBrush, new Pen(Brushes.White, 1.5), endPoint, 3, 3);

            //Close the reference
            drawingContext2.Close();


            //Render Cube, start with Top Plane
            DrawTopOfSolid(drawingContext);

            //Render Cube, front plane
            DrawFrontOfSolid(drawingContext);

            //Render Cube, side plane
            DrawSideOfSolid(drawingContext);

            //render Back Edge lines
            DrawBackEdgesOfSolid(drawingContext);

            //Render Yaw in middle of box

            Point center2Do = Get2DFrom3DCoordinates(new Vector3D(0.5, 0.5, 0.5));
            // The dial is centred on the projected cube centre, which is (96, 91) with the
            // defaults, so the radius is min(96, 91) - 1 = 90.
            double yawRadius = Math.Min(center2Do.X, center2Do.Y) - 1;
            drawingContext.DrawEllipse(null, new Pen(EdgeBrush, 1), center2Do, yawRadius,
                yawRadius);

            // Yaw 0 puts the marker at the top of the dial and larger values move it clockwise on
            // screen, since X adds the sine and Y subtracts the cosine: Yaw 90 gives (186, 91).
            double angleInRadian = Yaw * Math.PI / 180;
            Point arrowStart = new Point(center2Do.X + Math.Sin(angleInRadian) * yawRadius,
                center2Do.Y - Math.Cos(angleInRadian) * yawRadius);
            PathGeometry arrowGeometry = new PathGeometry();
            PathFigure arrowFigure = new PathFigure();
            // The marker is a 12-pixel line through the dial point plus a small triangle whose tip
            // is 7 pixels below it; unrotated, both point toward the dial's centre.
            arrowFigure.StartPoint = arrowStart + new Vector(0, 6);

            LineSegment clip = new LineSegment(arrowStart - new Vector(0, 6), true);
            arrowFigure.Segments.Add(clip);

            arrowGeometry.Figures.Add(arrowFigure);

            arrowFigure = new PathFigure();
            arrowFigure.IsClosed = true;
            arrowFigure.StartPoint = arrowStart + new Vector(-4, 3);

            clip = new LineSegment(arrowStart + new Vector(0, 7), true);
            arrowFigure.Segments.Add(clip);

            clip = new LineSegment(arrowStart + new Vector(4, 3), true);
            arrowFigure.Segments.Add(clip);

            arrowGeometry.Figures.Add(arrowFigure);

            // Rotating by Yaw around the marker point keeps it aimed at the centre at every angle,
            // because the point itself moved around the dial by the same angle.
            arrowGeometry.Transform = new RotateTransform(Yaw, arrowStart.X, arrowStart.Y);

            //and finally draw the arrow on screen
            pen = new Pen(FrameBrush, 2);
            // Miter joins keep the triangle's corners sharp under the 2-pixel pen.
            pen.LineJoin = PenLineJoin.Miter;

            drawingContext.DrawGeometry(FrameBrush, pen, arrowGeometry);
        }

        /// <summary>
        /// Runs when Pitch or Yaw change from outside or from SetDefaultCutPlane: it rebuilds the
        /// normal and drag states from the angles, rewrites the X/Y/Z positions and redraws. When
        /// GetPitchAndYawFromNormalVector is the writer the lock is set and nothing happens, which
        /// keeps the exact drag normal from being replaced by one built from truncated whole
        /// degrees.
        /// </summary>
        private static void PlaneAnglesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ImageCutViewNavigationControl navigationControl = (ImageCutViewNavigationControl)sender;

            if (navigationControl.lockPlanePosition == false)
            {
                navigationControl.GetNormalVectorFromPitchAndYaw();
                // Positions are written after the normal, because SetCurrentPositionsXYZ picks
                // each axis formula from the normal's signs.
                navigationControl.SetCurrentPositionsXYZ();

                navigationControl.InvalidateVisual();
            }
        }

        /// <summary>
        /// Converts the X/Y/Z slice positions into a slider value, the inverse of
        /// SetCurrentPositionsXYZ. Each axis gives a fraction of its range, counted from Min or Max
        /// by the normal's sign and weighted by the square of that normal component; the squares of
        /// a unit normal sum to 1, so the total stays within 0..1 before the 0.5 shift.
        /// </summary>
        private static void PlaneXYZPositionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ImageCutViewNavigationControl navigationControl = (ImageCutViewNavigationControl)sender;
            // Range widths, used as divisors for each axis.
            int intervalX = navigationControl.MaxPositionX - navigationControl.MinPositionX;
            int intervalY = navigationControl.MaxPositionY - navigationControl.MinPositionY;
            int intervalZ = navigationControl.MaxPositionZ - navigationControl.MinPositionZ;

            // Works only while the slider is hidden, no write by the control is under way and
            // every range is non-zero, which keeps the divisions below away from zero.
            if (navigationControl.IsSliderVisible == false && navigationControl.lockPlanePosition == false &&
                intervalX != 0 && intervalY != 0 && intervalZ != 0)
            {
                double sliderValue = 0;
                double temporary;

                // A positive X component counts the fraction up from Min; zero or negative counts
                // down from Max, as SetCurrentPositionsXYZ does.
                if (navigationControl.planeNormalVector.X > 0)
                {
                    temporary = (double)(navigationControl.PositionX - navigationControl.MinPositionX) / (double)(intervalX);
                }
                else
                {
                    temporary = (double)(navigationControl.MaxPositionX - navigationControl.PositionX) / (double)(intervalX);
                }

                // A zero X component gives zero weight, so the choice of Min or Max above does not
                // matter for a plane parallel to X.
                temporary *= navigationControl.planeNormalVector.X * navigationControl.planeNormalVector.X;
                sliderValue += temporary;

                if (navigationControl.planeNormalVector.Y > 0)
                {
                    temporary = (double)(navigationControl.PositionY - navigationControl.MinPositionY) / (double)(intervalY);
                }
                else
                {
                    temporary = (double)(navigationControl.MaxPositionY - navigationControl.PositionY) / (double)(intervalY);
                }

                temporary *= navigationControl.planeNormalVector.Y * navigationControl.planeNormalVector.Y;
                sliderValue += temporary;

                // Z follows the same sign rule as X and Y, matching SetCurrentPositionsXYZ.
                if (navigationControl.planeNormalVector.Z > 0)
                {
                    temporary = (double)(navigationControl.PositionZ - navigationControl.MinPositionZ) / (double)(intervalZ);
                }
                else
                {
                    temporary = (double)(navigationControl.MaxPositionZ - navigationControl.PositionZ) / (double)(intervalZ);
                }
                temporary *= navigationControl.planeNormalVector.Z * navigationControl.planeNormalVector.Z;
                sliderValue += temporary;

                // A zero normal would give a weighted sum of zero; the slider is left as it is in
                // that case.
                if ((navigationControl.planeNormalVector.X != 0) || (navigationControl.planeNormalVector.Y != 0) ||
                    (navigationControl.planeNormalVector.Z != 0))
                {
                    // Example: normal (0,0,-1), Z range 0..100 and PositionZ 25 give (100 - 25) /
                    // 100 = 0.75 and a slider value of 0.25; SetCurrentPositionsXYZ maps 0.25 back
                    // to Ceiling(100 - 0.75 × 100) = 25. A changed value raises
                    // Slider_ValueChanged, which moves the plane and redraws.
                    navigationControl.slider.Value = sliderValue - 0.5;
                }
            }
        }

        #region Rendering methods

        /// <summary>
        /// Paints the face at Y = 0, which the projection puts on top. It collects the intersection
        /// points on that face and picks a case: with fewer than two, or two on one face edge, the
        /// whole face is either filled or only outlined, by the normal's sign; with two on
        /// different edges, the part behind the plane becomes a filled polygon and the cut-away
        /// part is traced with dashes. More than two points are only logged.
        /// </summary>
        private void DrawTopOfSolid(DrawingContext drawingContext)
        {
            int intersectionVectorCounter = 0;
            Vector3D intersectionVector1 = new Vector3D();
            Vector3D intersectionVector2 = new Vector3D();
            List<Vector3D> linePoints = new List<Vector3D>();

            //Count number of vector in the intersections
            foreach (Vector3D currentVector in intersectionVectors)
            {
                // Only the first two matching points are kept; later ones just raise the count,
                // which selects the logging branch.
                if (DoubleUtility.IsZero(currentVector.Y))
                {
                    if (intersectionVectorCounter == 0)
                    {
                        intersectionVector1 = currentVector;
                        intersectionVectorCounter = 1;
                    }
                    else if (intersectionVectorCounter == 1)
                    {
                        intersectionVector2 = currentVector;
                        intersectionVectorCounter = 2;
                    }
                    else
                    {
                        intersectionVectorCounter++;
                    }
                }
            }

            // Dashed pen at 0.7 opacity for outlining the cut-away parts.
            Brush brush = EdgeBrush.Clone();
            brush.Opacity = 0.7;
            Pen pen = new Pen(brush, 1);
            pen.DashStyle = DashStyles.Dash;

            //Intersection case already drawn
            bool intersectionHandled = false;

            //Visibility behind solid
            bool visibleToViewer = false;

            //Cases of intersection
            if (intersectionVectorCounter < 2)
            {
                // No point on the face: a positive Y component marks the face as kept and filled,
                // otherwise it is only outlined.
                if (intersectionVectorCounter == 0 && planeNormalVector.Y > 0)
                {
                    visibleToViewer = true;
                }
                else if (intersectionVectorCounter == 1 && DoubleUtility.IsZero(planeNormalVector.Y))
                {
                    // One point with no Y component: the plane stands perpendicular to the face
                    // and touches it only on the X = 0 or X = 1 side, and the face is kept when
                    // the normal points outward past that side.
                    if ((DoubleUtility.AreClose(intersectionVector1.X, 0) && planeNormalVector.X < 0) ||
                        (DoubleUtility.AreClose(intersectionVector1.X, 1) && planeNormalVector.X > 0))
                    {
                        visibleToViewer = true;
                    }
                }
                else if (intersectionVectorCounter == 1 && planeNormalVector.Y < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.IsZero(intersectionVector1.X) && DoubleUtility.IsZero(intersectionVector2.X))
            {
                // Both points on the X = 0 edge: the plane runs along that edge, and the face is
                // kept when the normal points out of the cube on that side.
                if (planeNormalVector.X < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.AreClose(intersectionVector1.X, 1) && DoubleUtility.AreClose(intersectionVector2.X, 1))
            {
                if (planeNormalVector.X > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.IsZero(intersectionVector1.Z) && DoubleUtility.IsZero(intersectionVector2.Z))
            {
                if (planeNormalVector.Z < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.AreClose(intersectionVector1.Z, 1) && DoubleUtility.AreClose(intersectionVector2.Z, 1))
            {
                if (planeNormalVector.Z > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2)
            {
                Vector3D temporary;

                // Reorders the pair so intersectionVector1 lies on the edge that comes first in
                // the order X = 0, Z = 1, X = 1, Z = 0 around the face. Each of the six blocks
                // below then handles one fixed pair of edges, and the fill runs from point 1 to
                // point 2 through the kept corners.
                if (DoubleUtility.AreClose(intersectionVector2.X, 0) && DoubleUtility.AreClose(intersectionVector1.Z, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.X, 0) && DoubleUtility.AreClose(intersectionVector1.X, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.X, 0) && DoubleUtility.AreClose(intersectionVector1.Z, 0) ||
                    DoubleUtility.AreClose(intersectionVector2.Z, 1) && DoubleUtility.AreClose(intersectionVector1.X, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Z, 1) && DoubleUtility.AreClose(intersectionVector1.Z, 0) ||
                    DoubleUtility.AreClose(intersectionVector2.X, 1) && DoubleUtility.AreClose(intersectionVector1.Z, 0))
                {
                    temporary = intersectionVector1;
                    intersectionVector1 = intersectionVector2;
                    intersectionVector2 = temporary;
                }

                // Both cut points start the kept polygon; each block below appends the face
                // corners on the kept side and dashes the rest.
                linePoints.Add(intersectionVector1);
                linePoints.Add(intersectionVector2);

                //Draw edge to viewer
                if (DoubleUtility.AreClose(intersectionVector1.X, 0) && DoubleUtility.AreClose(intersectionVector2.Z, 1))
                {
                    // Point 1 on X = 0 and point 2 on Z = 1 put corner (0,0,1) between them; a
                    // positive X component keeps only that corner, otherwise the other three
                    // corners are kept.
                    if (planeNormalVector.X > 0)
                    {
                        linePoints.Add(new Vector3D(0, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 1));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.X, 0) && DoubleUtility.AreClose(intersectionVector2.X, 1))
                {
                    // Example: normal (0.6, 0, -0.8) through the centre meets this face at (0, 0,
                    // 0.125) and (1, 0, 0.875). Z is negative, so (1,0,1) and (0,0,1) complete the
                    // kept polygon, and the dashed line runs through (0,0,0) and (1,0,0), the part
                    // toward the viewer.
                    if (planeNormalVector.Z < 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 1));
                        linePoints.Add(new Vector3D(0, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.X, 0) && DoubleUtility.AreClose(intersectionVector2.Z, 0))
                {
                    if (planeNormalVector.X > 0)
                    {
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(1, 0, 1));
                        linePoints.Add(new Vector3D(0, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Z, 1) && DoubleUtility.AreClose(intersectionVector2.X, 1))
                {
                    if (planeNormalVector.X < 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Z, 1) && DoubleUtility.AreClose(intersectionVector2.Z, 0))
                {
                    if (planeNormalVector.X < 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(1, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(0, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.X, 1) && DoubleUtility.AreClose(intersectionVector2.Z, 0))
                {
                    if (planeNormalVector.X < 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(0, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 1));
                        linePoints.Add(new Vector3D(1, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                // Set after the six blocks, so the whole-face fallback below is skipped.
                intersectionHandled = true;
            }
            else if (intersectionVectorCounter > 2)
            {
                // More than two points on one face are not drawn; only a debug message is written
                // and the face path stays empty.
                intersectionHandled = true;
                System.Diagnostics.Debug.WriteLine("Undefined case: Number is the following Intersection Vectors: {0} at Top Plane", intersectionVectorCounter);
            }

            //default front
            if (intersectionHandled == false)
            {
                // Fallback for a face that is not cut: either the full face becomes the fill
                // polygon, or its four edges are dashed and nothing is filled.
                if (visibleToViewer == true)
                {
                    linePoints.Add(new Vector3D(0, 0, 0));
                    linePoints.Add(new Vector3D(0, 0, 1));
                    linePoints.Add(new Vector3D(1, 0, 1));
                    linePoints.Add(new Vector3D(1, 0, 0));
                }
                else
                {
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                }
            }

            //Draw the top plane of solid
            PathFigure pathFigure = new PathFigure();
            // An empty point list leaves the figure with no segments, so DrawGeometry paints
            // nothing.
            if (linePoints.Count > 0)
            {
                pathFigure.StartPoint = Get2DFrom3DCoordinates(linePoints[0]);
            }

            for (int i = 1; i < linePoints.Count; i++)
            {
                LineSegment lineSegment = new LineSegment(Get2DFrom3DCoordinates(linePoints[i]), true);
                pathFigure.Segments.Add(lineSegment);
            }

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);

            // Create a brush to paint the path.
            drawingContext.DrawGeometry(TopBrush, null, pathGeometry);
        }

        /// <summary>
        /// Same scheme as DrawTopOfSolid for the face at Z = 0, nearest the viewer, filled with
        /// FrontBrush; the edge order for reordering is X = 0, Y = 0, X = 1, Y = 1.
        /// </summary>
        private void DrawFrontOfSolid(DrawingContext drawingContext)
        {
            int intersectionVectorCounter = 0;
            Vector3D intersectionVector1 = new Vector3D();
            Vector3D intersectionVector2 = new Vector3D();
            List<Vector3D> linePoints = new List<Vector3D>();

            //Count number of vector in the intersections
            foreach (Vector3D currentVector in intersectionVectors)
            {
                // Points with Z = 0 lie on this face.
                if (DoubleUtility.IsZero(currentVector.Z))
                {
                    if (intersectionVectorCounter == 0)
                    {
                        intersectionVector1 = currentVector;
                        intersectionVectorCounter = 1;
                    }
                    else if (intersectionVectorCounter == 1)
                    {
                        intersectionVector2 = currentVector;
                        intersectionVectorCounter = 2;
                    }
                    else
                    {
                        intersectionVectorCounter++;
                    }
                }
            }

            Brush brush = EdgeBrush.Clone();
            brush.Opacity = 0.7;
            Pen pen = new Pen(brush, 1);
            pen.DashStyle = DashStyles.Dash;

            //Intersection case already drawn
            bool intersectionHandled = false;

            //Visibility behind solid
            bool visibleToViewer = false;

            //Cases of intersection
            if (intersectionVectorCounter < 2)
            {
                // No point on the face: it is kept and filled only when the normal's Z component
                // is positive.
                if (intersectionVectorCounter == 0 && planeNormalVector.Z > 0)
                {
                    visibleToViewer = true;
                }
                else if (intersectionVectorCounter == 1 && DoubleUtility.IsZero(planeNormalVector.Z))
                {
                    if ((DoubleUtility.IsZero(intersectionVector1.Y) && planeNormalVector.Y < 0) ||
                        (DoubleUtility.AreClose(intersectionVector1.Y, 1) && planeNormalVector.Y > 0))
                    {
                        visibleToViewer = true;
                    }
                }
                else if (intersectionVectorCounter == 1 && planeNormalVector.Z < 0)
                {
                    // Unlike the other faces, a single point with a negative Z component keeps
                    // this face only when that point is the plane point itself.
                    if (DoubleUtility.AreClose(planePositionVector.X, intersectionVector1.X) &&
                        DoubleUtility.AreClose(planePositionVector.Y, intersectionVector1.Y) &&
                        DoubleUtility.AreClose(planePositionVector.Z, intersectionVector1.Z))
                    {
                        visibleToViewer = true;
                    }
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.IsZero(intersectionVector1.X) && DoubleUtility.IsZero(intersectionVector2.X))
            {
                if (planeNormalVector.X < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.AreClose(intersectionVector1.X, 1) && DoubleUtility.AreClose(intersectionVector2.X, 1))
            {
                if (planeNormalVector.X > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.IsZero(intersectionVector1.Y) && DoubleUtility.IsZero(intersectionVector2.Y))
            {
                if (planeNormalVector.Y < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.AreClose(intersectionVector1.Y, 1) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
            {
                if (planeNormalVector.Y > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2)
            {
                Vector3D temporary;

                // Same reordering as in DrawTopOfSolid, so point 1 lies on the earlier edge in the
                // order X = 0, Y = 0, X = 1, Y = 1.
                if (DoubleUtility.AreClose(intersectionVector2.X, 0) && DoubleUtility.AreClose(intersectionVector1.Y, 0) ||
                    DoubleUtility.AreClose(intersectionVector2.X, 0) && DoubleUtility.AreClose(intersectionVector1.X, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.X, 0) && DoubleUtility.AreClose(intersectionVector1.Y, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Y, 0) && DoubleUtility.AreClose(intersectionVector1.X, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Y, 0) && DoubleUtility.AreClose(intersectionVector1.Y, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.X, 1) && DoubleUtility.AreClose(intersectionVector1.Y, 1))
                {
                    temporary = intersectionVector1;
                    intersectionVector1 = intersectionVector2;
                    intersectionVector2 = temporary;
                }

                linePoints.Add(intersectionVector1);
                linePoints.Add(intersectionVector2);

                //Draw edge to viewer
                if (DoubleUtility.AreClose(intersectionVector1.X, 0) && DoubleUtility.AreClose(intersectionVector2.Y, 0))
                {
                    // Point 1 on X = 0 and point 2 on Y = 0 put corner (0,0,0) between them; a
                    // positive X component keeps only that corner, otherwise the other three are
                    // kept.
                    if (planeNormalVector.X > 0)
                    {
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(0, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.X, 0) && DoubleUtility.AreClose(intersectionVector2.X, 1))
                {
                    // Points on the left and right edges: the Y sign decides whether the kept part
                    // reaches the lower corners at Y = 1 or the upper ones at Y = 0.
                    if (planeNormalVector.Y < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(0, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.X, 0) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
                {
                    if (planeNormalVector.X > 0)
                    {
                        linePoints.Add(new Vector3D(0, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Y, 0) && DoubleUtility.AreClose(intersectionVector2.X, 1))
                {
                    if (planeNormalVector.X < 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(0, 1, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Y, 0) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
                {
                    if (planeNormalVector.X < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(0, 1, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.X, 1) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
                {
                    if (planeNormalVector.X < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(0, 1, 0));
                        linePoints.Add(new Vector3D(0, 0, 0));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                intersectionHandled = true;
            }
            else if (intersectionVectorCounter > 2)
            {
                intersectionHandled = true;
                System.Diagnostics.Debug.WriteLine("Undefined case: Number is the following Intersection Vectors: {0} at Front Plane", intersectionVectorCounter);
            }

            //default front
            if (intersectionHandled == false)
            {
                // Whole-face fallback, the same as in DrawTopOfSolid with the front face's four
                // corners.
                if (visibleToViewer == true)
                {
                    linePoints.Add(new Vector3D(0, 0, 0));
                    linePoints.Add(new Vector3D(1, 0, 0));
                    linePoints.Add(new Vector3D(1, 1, 0));
                    linePoints.Add(new Vector3D(0, 1, 0));
                }
                else
                {
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 0, 0)));
                }
            }

            //Draw the front plane of solid
            PathFigure pathFigure = new PathFigure();
            if (linePoints.Count > 0)
            {
                pathFigure.StartPoint = Get2DFrom3DCoordinates(linePoints[0]);
            }

            for (int i = 1; i < linePoints.Count; i++)
            {
                LineSegment lineSegment = new LineSegment(Get2DFrom3DCoordinates(linePoints[i]), true);
                pathFigure.Segments.Add(lineSegment);
            }

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);

            // Create a brush to paint the path.
            drawingContext.DrawGeometry(FrontBrush, null, pathGeometry);
        }

        /// <summary>
        /// Same scheme for the face at X = 1, filled with SideBrush; the edge order for reordering
        /// is Z = 0, Y = 0, Z = 1, Y = 1.
        /// </summary>
        private void DrawSideOfSolid(DrawingContext drawingContext)
        {
            int intersectionVectorCounter = 0;
            Vector3D intersectionVector1 = new Vector3D();
            Vector3D intersectionVector2 = new Vector3D();
            List<Vector3D> linePoints = new List<Vector3D>();

            //Count number of vector in the intersections
            foreach (Vector3D currentVector in intersectionVectors)
            {
                // Points with X = 1 lie on this face.
                if (DoubleUtility.AreClose(currentVector.X, 1))
                {
                    if (intersectionVectorCounter == 0)
                    {
                        intersectionVector1 = currentVector;
                        intersectionVectorCounter = 1;
                    }
                    else if (intersectionVectorCounter == 1)
                    {
                        intersectionVector2 = currentVector;
                        intersectionVectorCounter = 2;
                    }
                    else
                    {
                        intersectionVectorCounter++;
                    }
                }
            }

            Brush brush = EdgeBrush.Clone();
            brush.Opacity = 0.7;
            Pen pen = new Pen(brush, 1);
            pen.DashStyle = DashStyles.Dash;

            //Intersection case already drawn
            bool intersectionHandled = false;

            //Visibility behind solid
            bool visibleToViewer = false;

            //Cases of intersection
            if (intersectionVectorCounter < 2)
            {
                // Here the face is kept when the X component is negative, the mirror of the top
                // and front rules, because this face sits at the high end of its axis.
                if (intersectionVectorCounter == 0 && planeNormalVector.X < 0)
                {
                    visibleToViewer = true;
                }
                else if (intersectionVectorCounter == 1 && DoubleUtility.IsZero(planeNormalVector.X))
                {
                    if ((DoubleUtility.AreClose(intersectionVector1.Y, 0) && planeNormalVector.Y < 0) ||
                        (DoubleUtility.AreClose(intersectionVector1.Y, 1) && planeNormalVector.Y > 0))
                    {
                        visibleToViewer = true;
                    }
                }
                else if (intersectionVectorCounter == 1 && planeNormalVector.X > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.IsZero(intersectionVector1.Y) && DoubleUtility.IsZero(intersectionVector2.Y))
            {
                if (planeNormalVector.Y < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.AreClose(intersectionVector1.Y, 1) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
            {
                if (planeNormalVector.Y > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.IsZero(intersectionVector1.Z) && DoubleUtility.IsZero(intersectionVector2.Z))
            {
                if (planeNormalVector.Z < 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2 && DoubleUtility.AreClose(intersectionVector1.Z, 1) && DoubleUtility.AreClose(intersectionVector2.Z, 1))
            {
                if (planeNormalVector.Z > 0)
                {
                    visibleToViewer = true;
                }
            }
            else if (intersectionVectorCounter == 2)
            {
                Vector3D temporary;

                // Reorders the pair so point 1 lies on the earlier edge in the order Z = 0, Y = 0,
                // Z = 1, Y = 1.
                if (DoubleUtility.AreClose(intersectionVector2.Z, 0) && DoubleUtility.AreClose(intersectionVector1.Y, 0) ||
                    DoubleUtility.AreClose(intersectionVector2.Z, 0) && DoubleUtility.AreClose(intersectionVector1.Z, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Z, 0) && DoubleUtility.AreClose(intersectionVector1.Y, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Y, 0) && DoubleUtility.AreClose(intersectionVector1.Z, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Y, 0) && DoubleUtility.AreClose(intersectionVector1.Y, 1) ||
                    DoubleUtility.AreClose(intersectionVector2.Z, 1) && DoubleUtility.AreClose(intersectionVector1.Y, 1))
                {
                    temporary = intersectionVector1;
                    intersectionVector1 = intersectionVector2;
                    intersectionVector2 = temporary;
                }

                linePoints.Add(intersectionVector1);
                linePoints.Add(intersectionVector2);

                //Draw edge to viewer
                if (DoubleUtility.IsZero(intersectionVector1.Z) && DoubleUtility.IsZero(intersectionVector2.Y))
                {
                    // Point 1 on Z = 0 and point 2 on Y = 0 put corner (1,0,0) between them, which
                    // is kept alone when the Z component is positive.
                    if (planeNormalVector.Z > 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 1));
                        linePoints.Add(new Vector3D(1, 1, 1));
                        linePoints.Add(new Vector3D(1, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                // Points on the front and back edges: the Y sign decides whether the corners at Y
                // = 1 or those at Y = 0 are kept.
                if (DoubleUtility.AreClose(intersectionVector1.Z, 0) && DoubleUtility.AreClose(intersectionVector2.Z, 1))
                {
                    if (planeNormalVector.Y < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 1));
                        linePoints.Add(new Vector3D(1, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 0, 1));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Z, 0) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
                {
                    if (planeNormalVector.Y < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 1, 1));
                        linePoints.Add(new Vector3D(1, 0, 1));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Y, 0) && DoubleUtility.AreClose(intersectionVector2.Z, 1))
                {
                    if (planeNormalVector.Y > 0)
                    {
                        linePoints.Add(new Vector3D(1, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 1, 1));
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Y, 0) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
                {
                    if (planeNormalVector.Z < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 1));
                        linePoints.Add(new Vector3D(1, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                if (DoubleUtility.AreClose(intersectionVector1.Z, 1) && DoubleUtility.AreClose(intersectionVector2.Y, 1))
                {
                    if (planeNormalVector.Y < 0)
                    {
                        linePoints.Add(new Vector3D(1, 1, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                    else
                    {
                        linePoints.Add(new Vector3D(1, 1, 0));
                        linePoints.Add(new Vector3D(1, 0, 0));
                        linePoints.Add(new Vector3D(1, 0, 1));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(intersectionVector1), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(intersectionVector2));
                    }
                }

                intersectionHandled = true;
            }
            else if (intersectionVectorCounter > 2)
            {
                intersectionHandled = true;
                System.Diagnostics.Debug.WriteLine("Undefined case: Number is the following Intersection Vectors: {0} at Side Plane", intersectionVectorCounter);
            }

            //default front
            if (intersectionHandled == false)
            {
                if (visibleToViewer == true)
                {
                    linePoints.Add(new Vector3D(1, 0, 0));
                    linePoints.Add(new Vector3D(1, 0, 1));
                    linePoints.Add(new Vector3D(1, 1, 1));
                    linePoints.Add(new Vector3D(1, 1, 0));
                }
                else
                {
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)));
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(1, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(1, 0, 0)));
                }
            }

            //Draw the side plane of solid
            PathFigure pathFigure = new PathFigure();
            if (linePoints.Count > 0)
            {
                pathFigure.StartPoint = Get2DFrom3DCoordinates(linePoints[0]);
            }

            for (int i = 1; i < linePoints.Count; i++)
            {
                LineSegment lineSegment = new LineSegment(Get2DFrom3DCoordinates(linePoints[i]), true);
                pathFigure.Segments.Add(lineSegment);
            }

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);

            // Create a brush to paint the path.
            drawingContext.DrawGeometry(SideBrush, null, pathGeometry);
        }

        /// <summary>
        /// Dashes the three hidden edges that meet at the back corner (0,1,1), which no face method
        /// draws. Where the plane crosses one of them, only the piece on the normal's side is
        /// dashed, and hasIntersectionAnywhere records when that piece reached (0,1,1).
        /// </summary>
        private void DrawBackEdgesOfSolid(DrawingContext drawingContext)
        {
            Brush brush = EdgeBrush.Clone();
            brush.Opacity = 0.7;
            Pen pen = new Pen(brush, 1);
            pen.DashStyle = DashStyles.Dash;

            bool hasIntersectionX = false;
            bool hasIntersectionY = false;
            bool hasIntersectionZ = false;
            bool hasIntersectionAnywhere = false;

            //Check for back edges
            foreach (Vector3D currentVector in intersectionVectors)
            {
                // Edge from (0,1,0) to (0,1,1); the Z sign picks which end the dashed piece runs
                // to.
                if ((DoubleUtility.IsZero(currentVector.X)) && (DoubleUtility.AreClose(currentVector.Y, 1)))
                {
                    hasIntersectionX = true;

                    if (planeNormalVector.Z < 0)
                    {
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(currentVector), Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)));
                    }
                    else
                    {
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(currentVector), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                        hasIntersectionAnywhere = true;
                    }
                }

                // Edge from (0,0,1) to (0,1,1), split by the Y sign.
                if ((DoubleUtility.IsZero(currentVector.X)) && (DoubleUtility.AreClose(currentVector.Z, 1)))
                {
                    hasIntersectionY = true;

                    if (planeNormalVector.Y < 0)
                    {
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(currentVector), Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)));
                    }
                    else
                    {
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(currentVector), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                        hasIntersectionAnywhere = true;
                    }
                }

                // Edge from (0,1,1) to (1,1,1), split by the X sign.
                if ((DoubleUtility.AreClose(currentVector.Y, 1)) && (DoubleUtility.AreClose(currentVector.Z, 1)))
                {
                    hasIntersectionZ = true;

                    if (planeNormalVector.X < 0)
                    {
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(currentVector), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                        hasIntersectionAnywhere = true;
                    }
                    else
                    {
                        drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(currentVector), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                    }
                }
            }

            //Default lines if no line intersected
            if (hasIntersectionX == false)
            {
                // Each uncut hidden edge touches (0,1,1), so it is dashed in full only when a
                // dashed piece already reached that corner.
                if (hasIntersectionAnywhere == true)
                {
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                }
            }

            if (hasIntersectionY == false)
            {
                if (hasIntersectionAnywhere == true)
                {
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                }
            }

            if (hasIntersectionZ == false)
            {
                if (hasIntersectionAnywhere == true)
                {
                    drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
                }
            }

            // No hidden edge is cut: the X and Y signs alone decide whether all three are dashed.
            if ((hasIntersectionZ == false) && (hasIntersectionY == false) && (hasIntersectionX == false) &&
                (planeNormalVector.X <= 0) && (planeNormalVector.Y >= 0))
            {
                drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 0)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 0, 1)), Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)));
                drawingContext.DrawLine(pen, Get2DFrom3DCoordinates(new Vector3D(0, 1, 1)), Get2DFrom3DCoordinates(new Vector3D(1, 1, 1)));
            }
        }
        #endregion

        #region Computation methods

        /// <summary>
        /// Resets the angles and the slider, then recomputes everything from the drag states.
        /// Setting Pitch or Yaw to 0 runs PlaneAnglesChanged when either was non-zero, which
        /// rebuilds the normal as (0,0,-1) and zeroes the drag states; UpdateNavigationView then
        /// derives the normal again from those states.
        /// </summary>
        private void SetDefaultCutPlane()
        {
            Pitch = 0;
            Yaw = 0;

            // Raises Slider_ValueChanged only when the value differs, which moves the plane point
            // back to the centre.
            slider.Value = 0;

            UpdateNavigationView();
        }

        //Method to update all adjusters in 3D model and the view
        private void UpdateNavigationView()
        {
            // The normal comes from the drag states first, then the angles and positions are
            // derived from it; both writers set lockPlanePosition, so the callbacks do not rebuild
            // the normal from the control's own output.
            DetermineNormalVectorOfImagePlane();
            GetPitchAndYawFromNormalVector();
            SetCurrentPositionsXYZ();

            InvalidateVisual();
        }

        //Method to get current x/y/z-position values by slider
        private void SetCurrentPositionsXYZ()
        {
            // Locks out PlaneXYZPositionChanged while the three properties are written, so they
            // are not converted straight back into the slider.
            lockPlanePosition = true;

            if (DoubleUtility.IsZero(planeNormalVector.X))
            {
                // An axis the normal has no component on gets Min plus half its range width plus
                // one, rounded up: for 0..100 that is Ceiling(51) = 51.
                PositionX = (int)Math.Ceiling(MinPositionX + ((double)(MaxPositionX - MinPositionX) * 0.5f) + 1);
            }
            else if (planeNormalVector.X > 0)
            {
                // A positive component counts up from Min: slider 0.25 on a 0..100 range gives
                // Ceiling(0 + 0.75 × 100) = 75, while the negative branch below counts down from
                // Max and gives 25.
                PositionX = (int)Math.Ceiling(MinPositionX + (slider.Value + 0.5f) * (MaxPositionX - MinPositionX));
            }
            else
            {
                PositionX = (int)Math.Ceiling(MaxPositionX - (slider.Value + 0.5f) * (MaxPositionX - MinPositionX));
            }

            if (DoubleUtility.IsZero(planeNormalVector.Y))
            {
                PositionY = (int)Math.Ceiling(MinPositionY + ((double)(MaxPositionY - MinPositionY) * 0.5f) + 1);
            }
            else if (planeNormalVector.Y > 0)
            {
                PositionY = (int)Math.Ceiling(MinPositionY + (slider.Value + 0.5f) * (MaxPositionY - MinPositionY));
            }
            else
            {
                PositionY = (int)Math.Ceiling(MaxPositionY - (slider.Value + 0.5f) * (MaxPositionY - MinPositionY));
            }


            if (DoubleUtility.IsZero(planeNormalVector.Z))
            {
                PositionZ = (int)Math.Ceiling(MinPositionZ + ((double)(MaxPositionZ - MinPositionZ) * 0.5f) + 1);
            }
            else if (planeNormalVector.Z > 0)
            {
                PositionZ = (int)Math.Ceiling(MinPositionZ + (slider.Value + 0.5f) * (MaxPositionZ - MinPositionZ));
            }
            else
            {
                // A negative Z counts down from Max, so with the default normal (0,0,-1) and slider
                // 0 on a 0..100 range PositionZ becomes Ceiling(100 - 0.5 × 100) = 50.
                PositionZ = (int)Math.Ceiling(MaxPositionZ - (slider.Value + 0.5f) * (MaxPositionZ - MinPositionZ));
            }

            lockPlanePosition = false;
        }

        //Method to calculate Pitch and Yaw in radians from a given normal vector
        private void GetPitchAndYawFromNormalVector()
        {
            // Converts planeNormalVector into Pitch and Yaw, the inverse of
            // GetNormalVectorFromPitchAndYaw including its sign flips.
            double pitchInRadian = 0f;
            double yawInRadian = 0f;
            bool hasUndeterminedYaw = false;

            // Pitch is the angle between the normal and -Z: 0 for (0,0,-1) and π for (0,0,1).
            pitchInRadian = Math.Acos(-planeNormalVector.Z);

            if (DoubleUtility.IsZero(pitchInRadian))
            {
                // At pitch 0 every yaw gives the same normal, so Yaw is left as it was.
                hasUndeterminedYaw = true;
            }
            else if (DoubleUtility.IsZero(planeNormalVector.Y))
            {
                // With no Y component the normal lies in the XZ plane and the yaw is ±90 degrees
                // by the X sign.
                yawInRadian = (double)(Math.PI * 0.5f);

                if (Math.Sign(planeNormalVector.X) < 0)
                {
                    yawInRadian = -yawInRadian;
                }
            }
            else
            {
                double sinPitch = Math.Sin(pitchInRadian);
                // X = sin(pitch) × sin(yaw), so dividing by sin(pitch) recovers sin(yaw); Asin
                // only returns -90..90 degrees.
                yawInRadian = Math.Asin(planeNormalVector.X / sinPitch);

                // sin(pitch) is never negative for a pitch from Acos, so a negative Y means
                // cos(yaw) < 0 and the angle is mirrored past 90 degrees: 30 becomes 150 and -30
                // becomes -150.
                if (planeNormalVector.Y < 0)
                {
                    if (yawInRadian < 0)
                    {
                        yawInRadian = -(Math.PI) - yawInRadian;
                    }
                    else
                    {
                        yawInRadian = (Math.PI) - yawInRadian;
                    }
                }
            }

            // Degrees are truncated toward zero and negated while the lock is held. Example:
            // normal (0.6, 0, -0.8) gives a pitch of about 36.87 degrees and a yaw of 90, written
            // as Pitch -36 and Yaw -90.
            lockPlanePosition = true;
            Pitch = -(int)(pitchInRadian * 180 / Math.PI);

            if (hasUndeterminedYaw == false)
            {
                Yaw = -(int)(yawInRadian * 180 / Math.PI);
            }

            lockPlanePosition = false;
        }

        //Method to calculate a vector from the current pitch and yaw value
        private void GetNormalVectorFromPitchAndYaw()
        {
            // Negated again, undoing the negation in GetPitchAndYawFromNormalVector.
            double pitchInRadian = -Pitch * Math.PI / 180;
            double yawInRadian = -Yaw * Math.PI / 180;

            // Spherical form with the pole at -Z: Pitch -36 and Yaw -90 give (sin 36° × 1, sin 36°
            // × 0, -cos 36°) ≈ (0.588, 0, -0.809), close to the (0.6, 0, -0.8) that produced those
            // whole-degree values.
            planeNormalVector = new Vector3D(Math.Sin(pitchInRadian) * Math.Sin(yawInRadian), Math.Sin(pitchInRadian) * Math.Cos(yawInRadian), -Math.Cos(pitchInRadian));

            // The plane point depends on the normal's signs, so it is refreshed at once.
            SetPlanePositionVector();

            // The rest converts the normal into the drag form used by
            // DetermineNormalVectorOfImagePlane, where Y = sin(vertical) and X = cos(vertical) ×
            // sin(horizontal), so the next drag starts from the current tilt.
            double vPitch = Math.Asin(planeNormalVector.Y);
            double vYaw = 0;

            // A normal along +Y is the full vertical limit; horizontalState is left as it was.
            if (DoubleUtility.AreClose(planeNormalVector.Y, 1))
            {
                verticalState = Math.Sign(vPitch) * verticalMax;
                return;
            }

            // With Z at 0, cos(vertical) × cos(horizontal) is 0, so the horizontal angle is ±90
            // degrees by the X sign.
            if (DoubleUtility.IsZero(planeNormalVector.Z))
            {
                vYaw = Math.Sign(planeNormalVector.X) * Math.PI / 2;
            }
            else
            {
                vYaw = Math.Asin(planeNormalVector.X / Math.Cos(vPitch));
            }

            // Angles map back to pixels linearly: for (0.588, 0, -0.809) the horizontal angle is
            // Asin(0.588) ≈ 0.628 radians and horizontalState = 61 × 0.628 × 2 / π ≈ 24.4, which
            // DetermineNormalVectorOfImagePlane turns back into the same normal.
            verticalState = verticalMax * vPitch * 2 / Math.PI;
            horizontalState = horizontalMax * vYaw * 2 / Math.PI;
        }

        /// <summary>
        /// Oblique projection of the unit cube: X runs right by solidWidth, Y runs down by
        /// solidHeight, and Z shifts right and up by solidDepth. With the defaults (0,0,0) maps to
        /// (35, 65), (1,1,0) to (122, 152) and (1,0,1) to (157, 30).
        /// </summary>
        private Point Get2DFrom3DCoordinates(Vector3D vector3D, bool coordinatesAbsolute)
        {
            double x = solidWidth * vector3D.X + solidDepth * vector3D.Z;
            double y = solidHeight * vector3D.Y - solidDepth * vector3D.Z;

            // Relative mode leaves out the margins, so a direction such as the normal stub can be
            // added to an absolute point.
            if (coordinatesAbsolute)
            {
                x += leftMargin;
                y += topMargin + solidDepth;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Absolute form used for every cube point.
        /// </summary>
        private Point Get2DFrom3DCoordinates(Vector3D vector3D)
        {
            return Get2DFrom3DCoordinates(vector3D, true);
        }

        /// <summary>
        /// Direction the slider moves the plane along: each normal component becomes -1, 0 or 1 by
        /// its sign, since Ceiling of any magnitude in (0, 1] is 1, however small. A normal (0.6,
        /// 0, -0.8) gives (1, 0, -1), a face diagonal; a tilt in all three axes gives a body
        /// diagonal.
        /// </summary>
        private Vector3D GetTranslationLineForNormalVector()
        {
            Vector3D translationLine = new Vector3D();
            translationLine.X = Math.Sign(planeNormalVector.X) * Math.Ceiling(Math.Abs(planeNormalVector.X));
            translationLine.Y = Math.Sign(planeNormalVector.Y) * Math.Ceiling(Math.Abs(planeNormalVector.Y));
            translationLine.Z = Math.Sign(planeNormalVector.Z) * Math.Ceiling(Math.Abs(planeNormalVector.Z));

            return translationLine;
        }

        /// <summary>
        /// Turns the drag states plus any pending change into the normal, each axis offset mapping
        /// linearly to an angle of up to ±90 degrees.
        /// </summary>
        private void DetermineNormalVectorOfImagePlane()
        {
            // Example: a state of 30.5 of 61 pixels gives 0.5 × π × 0.5, a 45-degree angle.
            double pitch = 0.5f * Math.PI * ((verticalState + verticalChange) / verticalMax);
            double yaw = 0.5f * Math.PI * ((horizontalState + horizontalChange) / horizontalMax);

            // Exact axis vectors for zero and limit angles keep their zero components exact, which
            // GetTranslationLineForNormalVector then maps to 0 rather than ±1.
            if (DoubleUtility.IsZero(pitch) && DoubleUtility.IsZero(yaw))
            {
                planeNormalVector = new Vector3D(0, 0, -1);
            }
            else if (DoubleUtility.IsZero(pitch) && DoubleUtility.AreClose(yaw, Math.PI * 0.5))
            {
                planeNormalVector = new Vector3D(1, 0, 0);
            }
            else if (DoubleUtility.IsZero(pitch) && DoubleUtility.AreClose(yaw, -Math.PI * 0.5))
            {
                planeNormalVector = new Vector3D(-1, 0, 0);
            }
            else if (DoubleUtility.AreClose(pitch, Math.PI * 0.5))
            {
                planeNormalVector = new Vector3D(0, 1, 0);
            }
            else if (DoubleUtility.AreClose(pitch, -Math.PI * 0.5))
            {
                planeNormalVector = new Vector3D(0, -1, 0);
            }
            else
            {
                // Vertical angle p and horizontal angle y give (cos p sin y, sin p, -cos p cos y);
                // with both within ±90 degrees the Z component is never positive, so drags only
                // reach normals with Z ≤ 0.
                planeNormalVector = new Vector3D((Math.Cos(pitch) * Math.Sin(yaw)), Math.Sin(pitch), -(Math.Cos(pitch) * Math.Cos(yaw)));
            }

            // Refreshes the plane point, whose translation direction may change with the normal's
            // signs.
            SetPlanePositionVector();
        }

        /// <summary>
        /// Moves the plane point from the cube centre along the translation line by the slider
        /// value: slider 0.25 with normal (0.6, 0, -0.8) gives (0.5, 0.5, 0.5) + 0.25 × (1, 0, -1)
        /// = (0.75, 0.5, 0.25). Every component stays within 0..1 over the slider's range.
        /// </summary>
        private void SetPlanePositionVector()
        {
            Vector3D center = new Vector3D(0.5, 0.5, 0.5);
            planePositionVector = center + (slider.Value * GetTranslationLineForNormalVector());
        }

        //Sets linePositionVector and lineDirectionVector for the given cube edge
        private void SetEdgeLineParameters(int index)
        {
            // Twelve cube edges, each a corner plus a unit direction: 0-3 run along X, 4-7 along Y
            // and 8-11 along Z, so t from 0 to 1 covers the whole edge. Any other index leaves the
            // previous values in place.
            switch (index)
            {
                case 0:
                    linePositionVector = new Vector3D(0, 0, 0);
                    lineDirectionVector = new Vector3D(1, 0, 0);
                    break;
                case 1:
                    linePositionVector = new Vector3D(0, 1, 0);
                    lineDirectionVector = new Vector3D(1, 0, 0);
                    break;
                case 2:
                    linePositionVector = new Vector3D(0, 1, 1);
                    lineDirectionVector = new Vector3D(1, 0, 0);
                    break;
                case 3:
                    linePositionVector = new Vector3D(0, 0, 1);
                    lineDirectionVector = new Vector3D(1, 0, 0);
                    break;
                case 4:
                    linePositionVector = new Vector3D(0, 0, 0);
                    lineDirectionVector = new Vector3D(0, 1, 0);
                    break;
                case 5:
                    linePositionVector = new Vector3D(1, 0, 0);
                    lineDirectionVector = new Vector3D(0, 1, 0);
                    break;
                case 6:
                    linePositionVector = new Vector3D(1, 0, 1);
                    lineDirectionVector = new Vector3D(0, 1, 0);
                    break;
                case 7:
                    linePositionVector = new Vector3D(0, 0, 1);
                    lineDirectionVector = new Vector3D(0, 1, 0);
                    break;
                case 8:
                    linePositionVector = new Vector3D(0, 0, 0);
                    lineDirectionVector = new Vector3D(0, 0, 1);
                    break;
                case 9:
                    linePositionVector = new Vector3D(0, 1, 0);
                    lineDirectionVector = new Vector3D(0, 0, 1);
                    break;
                case 10:
                    linePositionVector = new Vector3D(1, 1, 0);
                    lineDirectionVector = new Vector3D(0, 0, 1);
                    break;
                case 11:
                    linePositionVector = new Vector3D(1, 0, 0);
                    lineDirectionVector = new Vector3D(0, 0, 1);
                    break;
            }
        }

        //Method to determine an intersection with a plane
        private void DetermineIntersectionOfPlaneWithLine(int index)
        {
            // Tests the edge line L0 + t·d against the plane through planePositionVector p with
            // normal n.
            SetEdgeLineParameters(index);

            // numerator holds n · d and denominator holds n · (p − L0); t below is denominator /
            // numerator, which solves n · (L0 + t·d − p) = 0.
            double numerator = Vector3D.DotProduct(planeNormalVector, lineDirectionVector);
            double denominator = Vector3D.DotProduct(planeNormalVector, planePositionVector - linePositionVector);

            // n · d of exactly 0 means the edge is parallel to the plane; it then lies in the
            // plane only if n · (p − L0) is also 0, and both of its corners are added.
            if (numerator == 0)
            {
                if (denominator == 0)
                {
                    if (IsVectorContainedInIntersectionVectors(linePositionVector) == false)
                    {
                        intersectionVectors.Add(linePositionVector);
                    }

                    if (IsVectorContainedInIntersectionVectors(linePositionVector + lineDirectionVector) == false)
                    {
                        intersectionVectors.Add(linePositionVector + lineDirectionVector);
                    }
                }
            }
            else
            {
                // Example: normal (0,0,-1), p = (0.5, 0.5, 0.5) and edge 8 from (0,0,0) along Z
                // give n · d = -1, n · (p − L0) = -0.5 and t = 0.5, so (0, 0, 0.5). Edges along X
                // and Y are parallel and not in the plane, so four points result.
                double t = denominator / numerator;

                // Only hits between the edge's two corners count; t of exactly 0 or 1 is a corner
                // shared by three edges.
                if ((t <= 1) && (t >= 0))
                {
                    Vector3D currentVector = linePositionVector + (t * lineDirectionVector);

                    // Keeps a corner reached through several edges from being listed more than
                    // once.
                    if (IsVectorContainedInIntersectionVectors(currentVector) == false)
                    {
                        intersectionVectors.Add(currentVector);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search comparing each coordinate with DoubleUtility.AreClose; returns true at the
        /// first match.
        /// </summary>
        private bool IsVectorContainedInIntersectionVectors(Vector3D currentVector)
        {
            bool result = false;

            foreach (Vector3D currentIntersection in intersectionVectors)
            {
                if (DoubleUtility.AreClose(currentVector.X, currentIntersection.X) && DoubleUtility.AreClose(currentVector.Y, currentIntersection.Y) && DoubleUtility.AreClose(currentVector.Z, currentIntersection.Z))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        //Method to create list of intersection vectors
        private void GetListOfIntersetionVectors()
        {
            // Cleared first because the field is rebuilt on each render.
            intersectionVectors.Clear();

            for (int i = 0; i < 12; i++)
            {
                DetermineIntersectionOfPlaneWithLine(i);
            }
        }

        /// <summary>
        /// Orders the points into a polygon by a greedy walk: from the first point it keeps taking
        /// the nearest remaining point that shares a cube face with the last one, sharing meaning
        /// an equal X, Y or Z of exactly 0 or 1. The ordered list then replaces the contents of
        /// intersectionVectors.
        /// </summary>
        private void SortIntersectionVectors()
        {
            List<Vector3D> sortedVectors = new List<Vector3D>();

            // The first point found by the edge loop starts the polygon; it is removed so it can't
            // be picked again.
            sortedVectors.Add(intersectionVectors[0]);
            intersectionVectors.Remove(intersectionVectors[0]);

            while (intersectionVectors.Count > 0)
            {
                Vector3D lastVector = sortedVectors[sortedVectors.Count - 1];
                Vector3D bestVector = lastVector;

                // 2√2 ≈ 2.83 exceeds the cube diagonal √3 ≈ 1.73, so any face-sharing candidate
                // beats the start value.
                double minDistance = 2 * Math.Sqrt(2);
                foreach (Vector3D currentVector in intersectionVectors)
                {
                    // Restricting candidates to points on a shared face keeps the walk along the
                    // polygon's sides instead of across it.
                    if (((currentVector.X == lastVector.X) && ((currentVector.X == 0) || (currentVector.X == 1))) ||
                        ((currentVector.Y == lastVector.Y) && ((currentVector.Y == 0) || (currentVector.Y == 1))) ||
                        ((currentVector.Z == lastVector.Z) && ((currentVector.Z == 0) || (currentVector.Z == 1))))
                    {
                        Vector3D distanceVector = lastVector - currentVector;
                        if (distanceVector.Length < minDistance)
                        {
                            minDistance = (lastVector - currentVector).Length;
                            bestVector = currentVector;
                        }
                    }
                }

                // The chosen point is appended and taken out of the pool, which shrinks by one
                // each pass.
                sortedVectors.Add(bestVector);
                intersectionVectors.Remove(bestVector);
            }


            // Copied back so intersectionVectors, now empty, holds the ordered outline that
            // OnRender and the face methods read.
            foreach (Vector3D currentVector in sortedVectors)
            {
                intersectionVectors.Add(currentVector);
            }
        }

        #endregion
    }
}

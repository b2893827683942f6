/*
 * Turns two parallel lists of X and Y values into shapes on a canvas. UpdateStyle pairs the lists
 * into Points, picks a value range (from the data or from the center, width and height properties)
 * and calls Draw. Draw maps each point to pixels in NormPoints and emits a polyline, a per-pixel
 * spline or cross markers, with optional fill and draggable Thumb grips. Nearly every dependency
 * property and every size change leads into that same rebuild. While a grip is dragged,
 * OnGripDragDelta edits NormPoints, writes inverse-mapped numbers back into XValues and YValues
 * and redraws everything except the grips, with lockUpdateStyle holding back the full rebuild
 * until the drag completes.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using IxbeRia.Controls.Util;

using System.Windows.Controls.Primitives;

using System.Windows.Controls;
namespace IxbeRia.Controls
{
    /// <summary>
    /// Draws into its own Children: curve shapes are added directly, while all grips live in one
    /// nested Canvas (gripParent) so that a partial redraw can keep them by skipping Canvas
    /// children.
    /// </summary>
    public class Curve : Canvas
    {        
        /// <summary>
        /// Only replacing the whole collection triggers a redraw through StyleChanged; this class
        /// does not listen to item changes inside the current collection. It must hold as many
        /// items as YValues, otherwise UpdateStyle returns and the previous shapes stay on screen.
        /// </summary>
        public static readonly DependencyProperty XValuesProperty =
            DependencyProperty.Register("XValues", typeof(ObservableCollection<double>), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        public ObservableCollection<double> XValues
        {
            get { return (ObservableCollection<double>)GetValue(XValuesProperty); }
            set { SetValue(XValuesProperty, value); }
        }

        /// <summary>
        /// Paired with XValues by index: YValues[n] is the Y of the point whose X is XValues[n].
        /// </summary>
        public static readonly DependencyProperty YValuesProperty =
            DependencyProperty.Register("YValues", typeof(ObservableCollection<double>), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        public ObservableCollection<double> YValues
        {
            get { return (ObservableCollection<double>)GetValue(YValuesProperty); }
            set { SetValue(YValuesProperty, value); }
        }

        // Eine neue Abhängigkeitseigenschaft für den Kurvenmittelpunkt in X Richtung einführen und beim Neuberechnen den Mittelpunkt der vorhandenen X Werte verwenden.
        public static readonly DependencyProperty CurveCenterProperty =
            DependencyProperty.Register("CurveCenter", typeof(double), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Used only when AutoCalcRange is false, where the X range becomes CurveCenter ±
        /// CurveWidth / 2. Both default to 0, which gives XMin == XMax, so Draw returns without
        /// touching the canvas until a non-zero width is set.
        /// </summary>
        public double CurveCenter
        {
            get { return (double)GetValue(CurveCenterProperty); }
            set { SetValue(CurveCenterProperty, value); }
        }

        // Eine neue Abhängigkeitseigenschaft für die Kurvenbreite in X Richtung einführen und beim Neuberechnen die Breite der vorhandenen X Werte verwenden.
        public static readonly DependencyProperty CurveWidthProperty =
            DependencyProperty.Register("CurveWidth", typeof(double), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Example with AutoCalcRange off: CurveCenter 50 and CurveWidth 100 give XMin 0 and XMax
        /// 100.
        /// </summary>
        public double CurveWidth
        {
            get { return (double)GetValue(CurveWidthProperty); }
            set { SetValue(CurveWidthProperty, value); }
        }


        // Eine neue Abhängigkeitseigenschaft für den Kurvenmittelpunkt in Y Richtung einführen und beim Neuberechnen den Mittelpunkt der vorhandenen Y Werte verwenden.
        public static readonly DependencyProperty CurveCenterYProperty =
            DependencyProperty.Register("CurveCenterY", typeof(double), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Y counterpart of CurveCenter, combined with CurveHeight the same way when AutoCalcRange
        /// is false.
        /// </summary>
        public double CurveCenterY
        {
            get { return (double)GetValue(CurveCenterYProperty); }
            set { SetValue(CurveCenterYProperty, value); }
        }


        // Eine neue Abhängigkeitseigenschaft für die Kurvenhöhe in Y Richtung einführen und beim Neuberechnen die Höhe der vorhandenen Y Werte verwenden.
        public static readonly DependencyProperty CurveHeightProperty =
            DependencyProperty.Register("CurveHeight", typeof(double), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Same zero default as CurveWidth: with CurveHeight 0, YMin equals YMax and nothing is
        /// drawn.
        /// </summary>
        public double CurveHeight
        {
            get { return (double)GetValue(CurveHeightProperty); }
            set { SetValue(CurveHeightProperty, value); }
        }

       //Abhängigkeitseigenschaft zur Positionierung der Kurvenendpunkte am linken und rechten Rand
        public static readonly DependencyProperty BorderPointsFixedInXProperty=
            DependencyProperty.Register("BorderPointsFixedInX", typeof(bool), typeof(Curve),
          new UIPropertyMetadata(false));

        /// <summary>
        /// Has no change callback, so toggling it does not redraw. It is read only while a grip is
        /// dragged, where it stops the first and last grips from moving horizontally.
        /// </summary>
        public bool BorderPointsFixedInX
        {
            get { return (bool)GetValue(BorderPointsFixedInXProperty); }
            set { SetValue(BorderPointsFixedInXProperty, value); }
        }


        // Abhängigkeitseigenschaft für die Grips an den Kurvenpunkten ein und ausschalten.
        public static readonly DependencyProperty GripsEnabledProperty =
            DependencyProperty.Register("GripsEnabled", typeof(bool), typeof(Curve),
          new UIPropertyMetadata(false, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Does not show grips by itself; it only lets a left mouse click on the control switch
        /// UseGripButtons on.
        /// </summary>
        public bool GripsEnabled
        {
            get { return (bool)GetValue(GripsEnabledProperty); }
            set { SetValue(GripsEnabledProperty, value); }
        }


        // Abhängigkeitseigenschaft für Automatikberechnung der Kurven Center-Werte und Kurvenbreite-Werte an und ausschalten.
        public static readonly DependencyProperty AutoCalcRangeProperty =
            DependencyProperty.Register("AutoCalcRange", typeof(bool), typeof(Curve),
          new UIPropertyMetadata(true, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// When true, the range comes from the data's own minimum and maximum and the center and
        /// size properties are ignored; when false, those four properties set the range.
        /// </summary>
        public bool AutoCalcRange
        {
            get { return (bool)GetValue(AutoCalcRangeProperty); }
            set { SetValue(AutoCalcRangeProperty, value); }
        }

        // Eine neue Abhängigkeitseigenschaft für die Visiblilty der Kurvenendpunkte.
        public static readonly DependencyProperty BorderPointsVisibleProperty =
            DependencyProperty.Register("BorderPointsVisible", typeof(bool), typeof(Curve),
          new UIPropertyMetadata(false, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Only decides whether the first and last grips are hidden. The curve still runs through
        /// those points, and the hidden thumbs still hold their slots in gripParent.
        /// </summary>
        public bool BorderPointsVisible
        {
            get
            {
                return (bool)GetValue(BorderPointsVisibleProperty);
            }
            set
            {
                SetValue(BorderPointsVisibleProperty, value);
            }
        }

        // Eine neue Abhängigkeitseigenschaft für die Gütproperty Skalierung der Kurvenendpunkte.
        public static readonly DependencyProperty BorderPointsRampModeProperty =
            DependencyProperty.Register("BorderPointsRampMode", typeof(bool), typeof(Curve),
          new UIPropertyMetadata(false, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// While a grip is dragged, makes the first and last points take the pixel Y of their inner
        /// neighbours.
        /// </summary>
        public bool BorderPointsRampMode
        {
            get
            {
                return (bool)GetValue(BorderPointsRampModeProperty);
            }
            set
            {
                SetValue(BorderPointsRampModeProperty, value);
            }
        }

        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Brush), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// One brush serves strokes, markers and fill. No default is registered, so it stays null
        /// until set, and shapes then draw no stroke.
        /// </summary>
        public Brush Color
        {
            get { return (Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public static readonly DependencyProperty UseGripButtonsProperty =
          DependencyProperty.Register("UseGripButtons", typeof(bool), typeof(Curve),
          new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Assigning through this setter rebuilds even when the value is unchanged; when it does
        /// change, the rebuild runs twice, once from the callback and once here. Bindings and
        /// styles call SetValue directly and only trigger the callback.
        /// </summary>
        public bool UseGripButtons
        {
            get { return (bool)GetValue(UseGripButtonsProperty); }
            set 
            { 
                SetValue(UseGripButtonsProperty, value);
                UpdateStyle("UseGripButtons");
            }
        }

        public static readonly DependencyProperty FillCurveProperty =
             DependencyProperty.Register("FillCurve", typeof(bool), typeof(Curve),
             new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Follows the same double path as UseGripButtons: a callback on change plus an explicit
        /// UpdateStyle from the setter.
        /// </summary>
        public bool FillCurve
        {
            get { return (bool)GetValue(FillCurveProperty); }
            set 
            { 
                SetValue(FillCurveProperty, value);
                UpdateStyle("FillCurve");
            }
        }

        public static readonly DependencyProperty CurveDrawModeProperty =
            DependencyProperty.Register("CurveDrawMode", typeof(CurveDrawModeEnum), typeof(Curve),
          new UIPropertyMetadata(CurveDrawModeEnum.Polyline, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Spline and Polyline each have their own branch in Draw; any other value draws a cross
        /// marker at each point.
        /// </summary>
        public CurveDrawModeEnum CurveDrawMode
        {
            get { return (CurveDrawModeEnum)GetValue(CurveDrawModeProperty); }
            set { SetValue(CurveDrawModeProperty, value); }
        }

        public static readonly DependencyProperty SplitAscendingPartsProperty =
         DependencyProperty.Register("SplitAscendingParts", typeof(bool), typeof(Curve),
         new UIPropertyMetadata(false, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// When true, Draw cuts the data into separate pieces wherever a point's pixel X is smaller
        /// than the previous one, so a curve that turns back is not drawn as one stroke.
        /// </summary>
        public bool SplitAscendingParts
        {
            get { return (bool)GetValue(SplitAscendingPartsProperty); }
            set { SetValue(SplitAscendingPartsProperty, value); }
        }

        /// <summary>
        /// Set only by OnGripDragDelta around its reassignment of XValues and YValues. While it is
        /// true, UpdateStyle returns before rebuilding, which would otherwise clear gripParent and
        /// destroy the Thumb being dragged.
        /// </summary>
        bool lockUpdateStyle = false;

        /// <summary>
        /// Shared change callback of nearly every dependency property above; every such change
        /// leads to the same full rebuild.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {            
            ((Curve)d).UpdateStyle(e.Property.Name);
        }

        /// <summary>
        /// Full rebuild: copies the paired lists into Points, sets XMin to YMax and calls Draw with
        /// no excluded grip. Returns without drawing, leaving the previous shapes in place, when
        /// either list is null, the counts differ or lockUpdateStyle is set.
        /// </summary>
        private void UpdateStyle(string Name)
        {
            if (this.XValues == null || this.YValues == null)
                return;
            if (this.XValues.Count != this.YValues.Count)
                return;
            if (lockUpdateStyle)
                return;
            // Points holds data-space coordinates, and Draw derives pixel coordinates from it. The
            // foreach only counts items; the values themselves are read by index.
            Points = new Point[XValues.Count];
            int iCnt = 0;
            foreach (double d in XValues)
            {
                Points[iCnt].X = XValues[iCnt];
                Points[iCnt].Y = YValues[iCnt];
                iCnt++;
            }

            if (AutoCalcRange)
            {
                // A flat range (all X equal or all Y equal, including a single point) makes
                // FindeCurveMinMax return false. Returning here skips Draw so the mapping never
                // divides by zero, even though Points has already been replaced.
                if (!FindeCurveMinMax())
                    return;
            }
            else
            {
                XMin = CurveCenter - CurveWidth/2.0;
                XMax = CurveCenter + CurveWidth/2.0;
                YMin = CurveCenterY - CurveHeight/2.0;
                YMax = CurveCenterY + CurveHeight/2.0;

            }
            // Null and -1 mean nothing is excluded: Draw clears everything, recomputes NormPoints
            // and recreates the grips.
            Draw(null,-1);
        }

        /// <summary>
        /// Subscribed in the constructor. A new size changes the pixel mapping, so the curve is
        /// rebuilt; the closing UpdateStyle call computes the range again itself before drawing.
        /// </summary>
        protected void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.XValues == null || this.YValues == null)
                return;
            if (this.XValues.Count != this.YValues.Count)
                return;

            if (AutoCalcRange)
            {
                if (!FindeCurveMinMax())
                    return;
            }
            else
            {
                XMin = CurveCenter - CurveWidth / 2.0;
                XMax = CurveCenter + CurveWidth / 2.0;
                YMin = CurveCenterY - CurveHeight / 2.0;
                YMax = CurveCenterY + CurveHeight / 2.0;
            }
                UpdateStyle("");
        }

        /// <summary>
        /// Scans both lists for their extremes and reports whether both spans are non-zero.
        /// Example: X {0, 5, 10} and Y {2, 8, 4} give XMin 0, XMax 10, YMin 2, YMax 8 and true.
        /// Empty lists keep the opposite ±10E99 start values, which differ, so it returns true and
        /// Draw then clears the canvas and stops at the zero-length Points.
        /// </summary>
        private bool FindeCurveMinMax()
        {
            XMin = 10E99;
            XMax = -10E99;
            YMin = 10E99;
            YMax = -10E99;

            for (int i = 0; i < XValues.Count; i++)
            {
                if (XValues[i] < XMin) XMin = XValues[i];
                if (XValues[i] > XMax) XMax = XValues[i];
            }
            for (int i = 0; i < YValues.Count; i++)
            {
                if (YValues[i] < YMin) YMin = YValues[i];
                if (YValues[i] > YMax) YMax = YValues[i];
            }

            // The comparison is exact; values that are nearly equal pass and produce a very steep
            // scale.
            if (XMin == XMax)
                return false;
            if (YMin == YMax)
                return false;
            return true;
        }

        /// <summary>
        /// Plain fields, not dependency properties: setting them from outside does not redraw, and
        /// the next UpdateStyle or size change overwrites them.
        /// </summary>
        private double xMin;
        public double XMin { get { return xMin; } set { xMin = value; } }

        private double xMax;
        public double XMax { get { return xMax; } set { xMax = value; } }

        private double yMin;
        public double YMin { get { return yMin; } set { yMin = value; } }

        private double yMax;
        public double YMax { get { return yMax; } set { yMax = value; } }

        /// <summary>
        /// Pixel area of the mapping. Draw sets its Width and Height from ActualWidth and
        /// ActualHeight on every call but never its X and Y, so the left and top edges stay
        /// wherever they were last set (0 by default).
        /// </summary>
        private Rect displayRect;
        public Rect DisplayRect { get { return displayRect; } set { displayRect = value; } }

        private Brush color;
        /// <summary>
        /// Width of curve lines and marker strokes; the constructor sets it to 2.
        /// </summary>
        private double StrokeThickness;

        private Point[] Points;
        private double gripLeftStart;
        private double gripTopStart;
        /// <summary>
        /// Holds all Thumb grips as a single Canvas child of this control, so partial redraws can
        /// skip it. Its child order matches the point order.
        /// </summary>
        private Canvas gripParent = new Canvas();
        /// <summary>
        /// Pixel positions of Points. A full Draw recomputes them; during a drag OnGripDragDelta
        /// edits them in place and Draw reuses them, so they can differ from a fresh mapping of
        /// XValues/YValues until the next full rebuild.
        /// </summary>
        private Point[] NormPoints;

        public Curve()
        {           
            color = new SolidColorBrush(Colors.SkyBlue);
            StrokeThickness = 2;            
            SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
        }

        /// <summary>
        /// Exclude selects one of two modes: null means a full rebuild, while any Thumb means the
        /// grips and the current NormPoints are kept and only the curve shapes are redrawn.
        /// </summary>
        public void Draw(Thumb Exclude, int ExcludeIndex) //Thumb auschließen wird genutzt um nach einer Änderung der Grip-Button-Position die Kurve neu zu zeichnen ohne das der Grip-Button selbst neu gezeichnet wird 
        {
            // Guards the divisions by XMax - XMin and YMax - YMin below, and returns before
            // anything is cleared.
            if (XMax == XMin || YMax == YMin)
                return;
            int i = 0; int ii = 0; int j;
            if (Exclude == null)
            {
                gripParent.Children.Clear();
                Children.Clear();
            }
            else
            { 
                //Entferne alles außer gripParent
                for(i=0;i<Children.Count;i++)
                {
                    // Stepping i back after each removal keeps the index on the element that slid
                    // into the freed slot. Every Canvas child survives, and gripParent is the only
                    // one this class adds, so the grips stay. New shapes are then added after it
                    // and draw above the grips.
                    if (Children[i] is Canvas)
                        continue;
                    Children.Remove(Children[i]);
                    i--;
                }
                
            }

            if (Points == null)
                return;
            int iLenBuffer = Points.Length;
            int iRange = iLenBuffer;
            if (iLenBuffer <= 0)
                return;

            // Read from the current layout on every call, so the shapes always fit the control at
            // its present size.
            displayRect.Width = ActualWidth;
            displayRect.Height = ActualHeight;

            //Normpauhlen wird nur beim "ersten" draw mit null Grip beschrieben um neue Positionen zu ermöglichen
            if (Exclude == null)
            {
                // Maps data to pixels linearly and flips Y, because canvas Y grows downward.
                // Example with XMin 0, XMax 10, YMin 2, YMax 8 on a 200 by 120 area at origin 0,0:
                // (5, 8) becomes (100, 0) and (0, 2) becomes (0, 120).
                NormPoints = new Point[iRange];
                for (int cn = 0; cn < iRange; cn++)
                {
                    Point p;
                    double xx = 0.0;
                    double yy = 0.0;
                    p = Points[cn];
                    xx = (p.X - XMin) * (displayRect.Right - displayRect.Left) / (double)(XMax - XMin) + displayRect.Left;
                    yy = -((p.Y - YMin) * (displayRect.Bottom - displayRect.Top) / (double)(YMax - YMin)) + displayRect.Bottom;
                    NormPoints[cn].X = xx;
                    NormPoints[cn].Y = yy;
                }
            }

            if (CurveDrawMode == CurveDrawModeEnum.Spline)
            {
                // Work arrays sized for the whole data set. Each piece is copied to their start,
                // so only the first ii - i entries belong to the current piece.
                double[] ax=new double[iRange];
                double[] fy=new double[iRange];
               
                // Each pass handles one piece from i up to, but excluding, ii, and the next pass
                // starts at ii. Without SplitAscendingParts a single pass covers every point.
                for (i= 0; i< iRange; i=ii)
                {
                    if (SplitAscendingParts)
                    {
                        // Finds the first index after i whose pixel X is smaller than its
                        // predecessor's, or iRange if there is none; that index ends the piece.
                        // Example: pixel X values 10, 40, 80, 30, 60 end the first piece at ii =
                        // 3.
                        for (ii = i; ii < iRange; ii++)
                        {
                            // Zur einfachheit sollen sich Kurven nicht schneiden. Falls es doch passiert, so helfen meherer XValues kleine werte dazwischen
                            if (ii > i && NormPoints[ii].X < NormPoints[ii - 1].X)
                                break; //This curve piece is finished
                        }
                        for (j = i; j < ii; j++)
                        {
                                ax[j - i] = NormPoints[j].X;
                                fy[j - i] = NormPoints[j].Y;
                        }
                    }
                    else
                    {
                        for (ii = i; ii < iRange; ii++)
                        {
                            ax[ii -i] = NormPoints[ii].X;
                            fy[ii - i] = NormPoints[ii].Y;
                        }
                    }
                    // A piece whose last X lies left of its first has no pixel columns to
                    // sample, and the spline needs rising X, so it is not drawn.
                    if (NormPoints[ii - 1].X < NormPoints[i].X)
                        continue;
                    Spline spline = new Spline();
                    double[,] y2=null;
                    // The Spline object receives the piece's pixel coordinates and its point count
                    // ii - i; y2 starts as null and is passed by reference.
                    spline.CubicSpline(ref y2, ax, fy, ii - i);

                    // Gives one sample per whole pixel column between the piece's first and last
                    // X. Example: a piece from X 10.4 to 60.9 gets (int)51.5 = 51 samples at 10.4,
                    // 11.4, up to 60.4.
                    double[] y2x = new double[(int)(NormPoints[ii - 1].X - NormPoints[i].X + 1)];
                    double[] fyx = new double[(int)(NormPoints[ii - 1].X - NormPoints[i].X + 1)];
                    int  cnt = 0;
                    for (double xx = NormPoints[i].X; xx <= NormPoints[ii - 1].X; xx++)
                    {
                        // Keeps the writes inside the array whatever count the floating-point
                        // stepping produces.
                        if (cnt >= y2x.Length)
                            break;
                        y2x[cnt] = xx;
                        cnt++;
                    }
                    // After this call the code reads fyx[n] as the pixel Y drawn at column y2x[n].
                    spline.CubicSplineTranslate(fyx, y2x, (int)(NormPoints[ii - 1].X - NormPoints[i].X), ax, fy, ii - i);
       
                    cnt = 0;
                    Polyline polyline = new Polyline();
                    polyline.Points = new PointCollection();
                    // Uses every sample except the last, and the stroke then ends exactly on the
                    // piece's last data point NormPoints[ii - 1].
                    for (cnt = 0; cnt < y2x.Length - 1; cnt++)
                    {
                        polyline.Points.Add(new Point(y2x[cnt], fyx[cnt]));
                    }
                    polyline.Points.Add(new Point(NormPoints[ii - 1].X, NormPoints[ii - 1].Y));
                    polyline.Stroke = Color;
                    polyline.StrokeThickness = StrokeThickness;
                    polyline.ClipToBounds = true;
                    polyline.Width = this.ActualWidth;
                    polyline.Height = this.ActualHeight;
                    this.Children.Add(polyline);

                    // A 5 px line in black with alpha 1 of 255, so practically invisible, along
                    // the same path. It shares the PointCollection with the visible polyline, so
                    // the point added on the next line is appended to both.
                    Polyline BackShadow = new Polyline();
                    BackShadow.Points = polyline.Points;
                    BackShadow.Points.Add(new Point(NormPoints[ii - 1].X, NormPoints[ii - 1].Y));
                    BackShadow.Stroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(1), (byte)(0), (byte)(0), (byte)(0)));
                    BackShadow.StrokeThickness = 5;
                    BackShadow.ClipToBounds = true;
                    BackShadow.Width = this.ActualWidth;
                    BackShadow.Height = this.ActualHeight;
                    this.Children.Add(BackShadow);

                    // Builds a closed area from the baseline at ActualHeight up to the sampled
                    // curve and back down, drawn half transparent.
                    if (FillCurve)
                    {
                        PathFigure pFigure = new PathFigure();
                        pFigure.StartPoint = new Point(y2x[0], ActualHeight);
                        pFigure.IsClosed = true;
                        cnt = 0;
                        for (cnt = 0; cnt < y2x.Length - 1; cnt++)
                        {
                            LineSegment lineSegment = new LineSegment();
                            lineSegment.Point = new Point(y2x[cnt], fyx[cnt]);
                            pFigure.Segments.Add(lineSegment);
                        }                           
                        LineSegment lineSegment2 = new LineSegment();
                        lineSegment2.Point = new Point(y2x[y2x.Length - 1], ActualHeight);
                        pFigure.Segments.Add(lineSegment2);

                        // Create geometry using PathFigure as input
                        PathGeometry splinePathGeometry = new PathGeometry();
                        splinePathGeometry.Figures.Add(pFigure);
                        Path preWarpLowPassPath = new Path();
                        preWarpLowPassPath.Data = splinePathGeometry;
                        preWarpLowPassPath.Opacity = 0.5;
                        preWarpLowPassPath.Fill = Color;
                        this.Children.Add(preWarpLowPassPath);
                        preWarpLowPassPath.ClipToBounds = true;
                    }
                }
            }
            else if (CurveDrawMode == CurveDrawModeEnum.Polyline)
            {
                int iii = 0;
                for (i = 0; i < iRange; i = ii + 1)
                {
                    Polyline polyline = new Polyline();
                    if (SplitAscendingParts)
                    {
                        for (ii = i; ii < iRange; ii++)
                        {
                            // Zur einfachheit sollen sich Kurven nicht schneiden. Falls es doch passiert, so helfen meherer XValues kleine werte dazwischen
                            if (ii > i && NormPoints[ii].X < NormPoints[ii-1].X)
                                break; //This curve piece is finished
                        }
                        // Pieces after the first start one index earlier, at the point that ended
                        // the previous piece, so consecutive pieces meet. Example: with a break at
                        // index 3, the next search starts at 4, and that piece is then drawn from
                        // 3.
                        if(i>0)
                        i--;
                        Point[] curveFormPoints = new Point[ii - i];

                        //width and height of display does not change in this loop
                        for (iii = i; iii < ii; iii++)
                        {
                            curveFormPoints[iii - (i)].X = NormPoints[iii].X;
                            curveFormPoints[iii - (i)].Y = NormPoints[iii].Y;
                        }
                        polyline.Points = new PointCollection(curveFormPoints);
                    }
                    else
                    {
                        // Without splitting, the whole point array becomes one stroke, and ii =
                        // iRange ends the loop after this pass.
                        polyline.Points = new PointCollection(NormPoints);
                        ii = iRange;
                    }

                    polyline.Stroke = Color;
                    polyline.StrokeThickness = StrokeThickness;
                    polyline.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    polyline.VerticalAlignment = System.Windows.VerticalAlignment.Top;

                    Canvas.SetLeft(polyline, 0);
                    Canvas.SetTop(polyline, 0);
                    //Shadow Line under the original curve line
                    this.Children.Add(polyline);
                    // The same near-invisible 5 px line as in the spline branch, sharing the
                    // curve's PointCollection. It is added after the curve, so it lies above it in
                    // drawing order.
                    Polyline BackShadow = new Polyline();
                    BackShadow.Points = polyline.Points;
                    BackShadow.Stroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(1), (byte)(0), (byte)(0), (byte)(0)));
                    BackShadow.StrokeThickness = 5;
                    BackShadow.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    BackShadow.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    Canvas.SetLeft(BackShadow, 0);
                    Canvas.SetTop(BackShadow, 0);
                    this.Children.Add(BackShadow);

                    // The fill always spans every NormPoint from the first X to the last,
                    // whichever piece this pass draws, and it is added again on each pass.
                    if (FillCurve)
                    {
                        PathFigure pFigure = new PathFigure();
                        pFigure.StartPoint = new Point(NormPoints[0].X, ActualHeight);
                        for (int ij = 0; ij < NormPoints.Length; ij++)
                        {
                            LineSegment lineSegment = new LineSegment();
                            lineSegment.Point = new Point(NormPoints[ij].X, NormPoints[ij].Y);
                            pFigure.Segments.Add(lineSegment);
                        }
                        LineSegment lineSegment2 = new LineSegment();
                        lineSegment2.Point = new Point(NormPoints[NormPoints.Length - 1].X, ActualHeight);
                        pFigure.Segments.Add(lineSegment2);

                        // Create geometry using PathFigure as input
                        PathGeometry splinePathGeometry = new PathGeometry();
                        splinePathGeometry.Figures.Add(pFigure);
                        Path preWarpLowPassPath = new Path();
                        preWarpLowPassPath.Data = splinePathGeometry;
                        preWarpLowPassPath.Opacity = 0.7;
                        preWarpLowPassPath.Fill = Color;
                        preWarpLowPassPath.ClipToBounds = true;
                        this.Children.Add(preWarpLowPassPath);
                    }
                }
            }
            else 
            {
                // Any other draw mode: each point gets a cross made of two diagonals reaching 3 px
                // each way.
                for (i = 0; i < iLenBuffer; i++)
                {
                    Line l = new Line();
                    l.X1 = NormPoints[i].X - 3;
                    l.X2 = NormPoints[i].X + 3;
                    l.Y1 = NormPoints[i].Y - 3;
                    l.Y2 = NormPoints[i].Y + 3;

                    Line l2 = new Line();
                    l2.X1 = NormPoints[i].X + 3;
                    l2.X2 = NormPoints[i].X - 3;
                    l2.Y1 = NormPoints[i].Y - 3;
                    l2.Y2 = NormPoints[i].Y + 3;

                    l.Stroke = Color;
                    l2.Stroke = Color;
                    l.StrokeThickness = StrokeThickness;
                    l2.StrokeThickness = StrokeThickness;

                    this.Children.Add(l);
                    this.Children.Add(l2);
                }
            }

            // Grips are built only on a full rebuild; during a drag the existing ones are kept and
            // moved by OnGripDragDelta. Thumb n is the n-th child of gripParent and belongs to
            // point n, which the drag handler relies on.
            if (UseGripButtons && Exclude == null)
            {
                for (i = 0; i < iRange; i++)
                {
                    Thumb thumb = null;
                    thumb = CreateNewGripButton(i, NormPoints[i].X, NormPoints[i].Y);
                    thumb.DragDelta += new DragDeltaEventHandler(OnGripDragDelta);
                    thumb.DragStarted += new DragStartedEventHandler(OnGripDragStarted);
                    thumb.DragCompleted += new DragCompletedEventHandler(OnGripDragCompleted);

                    // Unless BorderPointsVisible is set, the first and last grips still exist but
                    // are hidden, which keeps the index match intact.
                    if(BorderPointsVisible==false )
                    {
                        if (i==0 || i==iRange-1)
                            thumb.Visibility = Visibility.Hidden;
                        else
                             thumb.Visibility = Visibility.Visible; 
                    }
                    else thumb.Visibility = Visibility.Visible;
                    gripParent.Children.Add(thumb);
                }
                // Added last, so after a full rebuild the grips lie above the curve shapes.
                this.Children.Add(gripParent);
            }
        }

        /// <summary>
        /// Looks up the style on the application's main window; FindResource throws when the key is
        /// missing there, and Application.Current.MainWindow must exist. The 3 px offset centres
        /// the 6 px square on the point.
        /// </summary>
        private Thumb CreateNewGripButton(int AtIndex, double x, double y)
        {
            Thumb t = new Thumb();
            t.Style = Application.Current.MainWindow.FindResource("CurveGripButtonStyle") as System.Windows.Style;
            t.Width = 6;
            t.Height = 6;
            Canvas.SetLeft(t, x - 3);
            Canvas.SetTop(t, y - 3);
            return t;
        }

        /// <summary>
        /// With GripsEnabled, a left click turns grips on through the UseGripButtons setter, which
        /// rebuilds the curve; nothing here turns them off again.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (GripsEnabled)
                UseGripButtons = true;
        }

        private void OnGripDragStarted(object sender, DragStartedEventArgs e)
        {
            gripLeftStart = Canvas.GetLeft(e.OriginalSource as Thumb);
            gripTopStart = Canvas.GetTop(e.OriginalSource as Thumb);

        }
        /// <summary>
        /// Rebuilds from XValues and YValues, which the drag kept up to date, so NormPoints are
        /// recomputed and the grips recreated. With AutoCalcRange on, the range is also recomputed
        /// from the edited values, so the curve can rescale after the drop.
        /// </summary>
        private void OnGripDragCompleted(object sender, DragCompletedEventArgs e)
        {
            UpdateStyle("");

        }

        /// <summary>
        /// Finds the dragged Thumb in gripParent, moves it by the drag offset within limits and
        /// pushes neighbouring grips aside so X order is kept. It then writes the matching data
        /// values back and redraws the curve around the live grips. Because gripParent holds only
        /// thumbs, i ends equal to j, the dragged point's index.
        /// </summary>
        private void OnGripDragDelta(object sender, DragDeltaEventArgs e)
        {
            int i =0;
            for(int j = 0;j <gripParent.Children.Count; j++)
            {
                if(gripParent.Children[j] is Thumb)
                {
                    if(e.OriginalSource!=gripParent.Children[j])
                    {
                        i++;
                        continue;
                    }
                    double gripLeft = Canvas.GetLeft(e.OriginalSource as Thumb);
                    double gripTop = Canvas.GetTop(e.OriginalSource as Thumb);

                    //2011_05_16: Use fixed first/last points again
                    //gripTop von 0 an gemssen
                    if (!(j == 0 || j == gripParent.Children.Count - 1)||BorderPointsFixedInX==false)
                        gripLeft = e.HorizontalChange + gripLeft;
                    // Vertical movement always applies, and the result is clamped to the range
                    // from -5 to ActualHeight - 5.
                    gripTop = e.VerticalChange + gripTop;

                    //Controlliere und korrigiere ob der Grip im Y nicht zu weit oben oder unten ist
                    if (gripTop < -5)
                        gripTop = -5;
                    if (gripTop > ActualHeight-5)
                        gripTop = ActualHeight-5;

                    //Innere Punkte müssen lediglich Überlappen vermeiden
                    double gripLeftLimit = gripLeft;
                    // Leaves at least 1 px per earlier grip, so grip j may not go left of j - 5.
                    // Each earlier grip that would come within 1 px of the limit is pushed to 1 px
                    // left of it, with its NormPoints X and XValues updated. Example: dragging
                    // grip 3 to 20 with grip 2 at 25 and grip 1 at 19.5 moves grip 2 to 19 and
                    // grip 1 to 18.
                    if (j > 0)
                    {
                        if (gripLeft < j -5)
                        {
                            gripLeft = j -5;
                            gripLeftLimit = gripLeft;
                        }
                        for (int k = j - 1; k >= 0; k--)
                        {
                            double nextLeft = Canvas.GetLeft(gripParent.Children[k]);
                            if (gripLeftLimit < nextLeft +1)//Etwas Platz lassen für besser klicken bei überlappen
                            {
                                nextLeft = gripLeftLimit - 1;
                                Canvas.SetLeft(gripParent.Children[k], nextLeft);
                                NormPoints[k].X = nextLeft + 3; //Left Correction of 3 because grip buttons are placed 3 left of their point
                                XValues[k] = ((double)(NormPoints[k].X - displayRect.Left)) *
                                                   (XMax - XMin) / (displayRect.Right - displayRect.Left) + XMin;
                                gripLeftLimit = nextLeft;
                            }
                        }
                    }
                    gripLeftLimit = gripLeft;
                    // Mirrors the left side: grip j stays at least one pixel per later grip inside
                    // ActualWidth - 5, and later grips that come too close are pushed to 1 px
                    // right of the limit.
                    if (j < gripParent.Children.Count - 1)
                    {
                        if (gripLeft > ActualWidth - (gripParent.Children.Count - 1 - j) -5)
                        {
                            gripLeft = ActualWidth - (gripParent.Children.Count - 1 - j) -5;
                            gripLeftLimit = gripLeft;
                        }
                        for (int k = j + 1; k < gripParent.Children.Count; k++)
                        {
                            double nextLeft = Canvas.GetLeft(gripParent.Children[k]);
                            if (gripLeftLimit > nextLeft -1)
                            {
                                    nextLeft = gripLeftLimit + 1;
                                    Canvas.SetLeft(gripParent.Children[k], nextLeft);
                                    NormPoints[k].X = nextLeft + 3; //Left Correction of 3 because grip buttons are placed 3 left of their point
                                    XValues[k] = ((double)(NormPoints[k].X - displayRect.Left)) *
                                                       (XMax - XMin) / (displayRect.Right - displayRect.Left) + XMin;
                                    gripLeftLimit = nextLeft;                              
                            }
                        }
                    }
                    NormPoints[i].X = gripLeft + 3; //Left Correction of 3 because grip buttons are placed 3 left of their point
                    NormPoints[i].Y = gripTop + 3;  //Top Correction of 3 because grip buttons are placed 3 above their point

                    // Calculate X/Y values by normpoints
                    XValues[i] = ((double)(NormPoints[i].X - displayRect.Left)) *
                                       (XMax - XMin) / (displayRect.Right - displayRect.Left) + XMin;
                    // Inverse of the mapping in Draw, using the range fixed before the drag.
                    // Example with XMin 0, XMax 10, YMin 2, YMax 8 on a 200 by 120 area: pixel
                    // (100, 0) gives X 5 and Y 8. Writing items keeps the same collections, so no
                    // property callback fires here.
                    YValues[i] = ((double)(displayRect.Bottom - NormPoints[i].Y)) *
                                       (YMax - YMin) / (displayRect.Bottom - displayRect.Top) + YMin;


                    Canvas.SetLeft(e.OriginalSource as Thumb, gripLeft);
                    Canvas.SetTop(e.OriginalSource as Thumb, gripTop);

                    // The end points take the pixel Y and the Y value of their inner neighbours.
                    if (BorderPointsRampMode)
                    {
                        NormPoints[0].Y = NormPoints[1].Y;
                        NormPoints[NormPoints.Length - 1].Y = NormPoints[NormPoints.Length - 2].Y;
                        YValues[0] = YValues[1];
                        YValues[YValues.Count - 1] = YValues[YValues.Count - 2];
                    }
                    
                    //Den Thumb ausschließen, da es hier lediglich umpmositioniert, aber nicht geändert wird
                    Draw(e.OriginalSource as Thumb, i);

                    // Setting each collection to null and then back to the same instance raises
                    // two property changes, since reassigning the same reference alone is not a
                    // change, so bindings and other listeners see the edits. The null step is
                    // stopped by UpdateStyle's null check and the second step by the lock, so
                    // neither destroys the dragged grip.
                    lockUpdateStyle = true;
                    ObservableCollection<double> x = XValues;
                    XValues = null;
                    XValues = x;
                    x = YValues;
                    YValues = null;
                    YValues = x;
                    lockUpdateStyle = false;

                    // Only one thumb can be the drag source, so the scan ends here.
                    return;
                }
            }
        }
    }
}

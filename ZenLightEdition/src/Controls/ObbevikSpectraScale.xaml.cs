/*
 * Draws a wavelength ruler and rebuilds all of the canvas children from scratch whenever one of
 * the six scale properties changes or the control is resized. UpdateStyle maps the range
 * CenterWaveLength ± BandWidth/2 linearly onto the canvas width, then makes four passes: numeric
 * labels at ScaleLarge steps, then tick lines at ScaleLarge, ScaleMiddle and ScaleSmall steps. A
 * vertical band (posy, height) is shared across the passes and shrinks after each one, so each
 * finer tick is shorter than the one before. Label text takes its styling from the control's own
 * font and Foreground properties at the moment of drawing.
 */
namespace IxbeRia.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Markup;

    public partial class ObbevikSpectraScale : UserControl
    {
        /// <summary>
        /// Center of the shown range, in the same units as the labels; with the default bandwidth
        /// of 500 the ruler spans 550 to 1050.
        /// </summary>
        public static readonly DependencyProperty CenterWaveLengthProperty =
            DependencyProperty.Register(
            "CenterWaveLength",
            typeof(double),
            typeof(ObbevikSpectraScale),
            new UIPropertyMetadata(800.0, StyleChanged));
        /// <summary>
        /// Full width of the shown range, half on each side of the center; a span below 2,
        /// including any negative value, leaves the canvas empty.
        /// </summary>
        public static readonly DependencyProperty BandWidthProperty =
            DependencyProperty.Register(
            "BandWidth",
            typeof(double),
            typeof(ObbevikSpectraScale),
            new UIPropertyMetadata(500.0, StyleChanged));
        /// <summary>
        /// Step between the shortest ticks, which are drawn in the last pass.
        /// </summary>
        public static readonly DependencyProperty ScaleSmallProperty =
            DependencyProperty.Register(
            "ScaleSmall",
            typeof(double),
            typeof(ObbevikSpectraScale),
            new UIPropertyMetadata(10.0, StyleChanged));
        public static readonly DependencyProperty ScaleMiddleProperty =
            DependencyProperty.Register(
            "ScaleMiddle",
            typeof(double),
            typeof(ObbevikSpectraScale),
            new UIPropertyMetadata(50.0, StyleChanged));
        /// <summary>
        /// Step used both for the labels and for the tallest ticks, so labels appear only at these
        /// positions.
        /// </summary>
        public static readonly DependencyProperty ScaleLargeProperty =
            DependencyProperty.Register(
            "ScaleLarge",
            typeof(double),
            typeof(ObbevikSpectraScale),
            new UIPropertyMetadata(100.0, StyleChanged));
        /// <summary>
        /// When true, labels are placed at the top edge and the ticks are kept against the bottom
        /// edge; when false, labels sit at the bottom and the ticks start at the top.
        /// </summary>
        public static readonly DependencyProperty TextTopProperty =
            DependencyProperty.Register(
            "TextTop",
            typeof(bool),
            typeof(ObbevikSpectraScale),
            new UIPropertyMetadata(false, StyleChanged));

        public ObbevikSpectraScale()
        {
            InitializeComponent();
        }

        public double ScaleSmall
        {
            get { return (double)GetValue(ObbevikSpectraScale.ScaleSmallProperty); }
            set { SetValue(ObbevikSpectraScale.ScaleSmallProperty, value); }
        }

        public double ScaleMiddle
        {
            get { return (double)GetValue(ObbevikSpectraScale.ScaleMiddleProperty); }
            set { SetValue(ObbevikSpectraScale.ScaleMiddleProperty, value); }
        }

        public double ScaleLarge
        {
            get { return (double)GetValue(ObbevikSpectraScale.ScaleLargeProperty); }
            set { SetValue(ObbevikSpectraScale.ScaleLargeProperty, value); }
        }

        public double CenterWaveLength
        {
            get { return (double)GetValue(ObbevikSpectraScale.CenterWaveLengthProperty); }
            set { SetValue(ObbevikSpectraScale.CenterWaveLengthProperty, value); }
        }

        public double BandWidth
        {
            get { return (double)GetValue(ObbevikSpectraScale.BandWidthProperty); }
            set { SetValue(ObbevikSpectraScale.BandWidthProperty, value); }
        }

        public bool TextTop
        {
            get { return (bool)GetValue(ObbevikSpectraScale.TextTopProperty); }
            set { SetValue(ObbevikSpectraScale.TextTopProperty, value); }
        }

        /// <summary>
        /// All six properties share this callback, so any change to one of them redraws the whole
        /// ruler.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ObbevikSpectraScale).UpdateStyle();
        }

        /// <summary>
        /// The x mapping and the tick lengths depend on the actual size, so a resize needs a full
        /// redraw.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateStyle();
        }

        /// <summary>
        /// Reads ActualWidth and ActualHeight, which are zero before layout; the guard then returns
        /// with an empty canvas, and the first SizeChanged draws it.
        /// </summary>
        private void UpdateStyle()
        {
            double wavelengthMin = CenterWaveLength - BandWidth / 2.0;
            double wavelengthMax = CenterWaveLength + BandWidth / 2.0;

            double pos = 0;
            double posy = 0;

            double width = canvas.ActualWidth;
            double height = canvas.ActualHeight;

            // Clearing first means every call starts with no children, including calls that stop
            // at the guard below.
            canvas.Children.Clear();
            if (width < 1.0 || height < 1.0 || (wavelengthMax - wavelengthMin < 2.0))
            {
                return;
            }

            // Edge of the label strip nearest the ticks; after the label pass the tick band is
            // trimmed against it.
            double textMax;

            if (TextTop)
            {
                textMax = posy;
            }
            else
            {
                textMax = posy + height;
            }


            // Pass 0 places labels at ScaleLarge, pass 1 draws ticks at ScaleLarge, pass 2 at
            // ScaleMiddle and pass 3 at ScaleSmall.
            for (int scalePosIndex = 0; scalePosIndex < 4; scalePosIndex++)
            {
                double scale;

                if (scalePosIndex < 2)
                {
                    scale = ScaleLarge;
                }
                else if (scalePosIndex == 2)
                {
                    scale = ScaleMiddle;
                }
                else
                {
                    scale = ScaleSmall;
                }

                // Starts at the range minimum rounded toward zero to a multiple of scale: 550/100
                // gives 5, so 500. Values below the minimum are skipped by the test below, which
                // leaves 600, 700 … 1000.
                for (double wavelength = ((int)(wavelengthMin / scale)) * scale; wavelength <= wavelengthMax; wavelength += scale)
                {
                    if (wavelength >= wavelengthMin)
                    {
                        // Linear map from wavelength to pixels: with a range of 550–1050 on a
                        // 500-pixel canvas, 600 lands at x = 50.
                        double x = ((wavelength - wavelengthMin) * width / (wavelengthMax - wavelengthMin)) + pos;

                        if (scalePosIndex == 0)
                        {
                            // A font size of 1 or less draws no labels, but the label pass still
                            // runs and still adjusts the band afterwards.
                            if (FontSize > 1.0)
                            {
                                TextBlock textblock = new TextBlock();

                                // The cast truncates toward zero, so only the integer part is
                                // shown.
                                textblock.Text = string.Format("{0:D}", (int)wavelength);
                                textblock.Foreground = Foreground;
                                textblock.FontStretch = FontStretch;
                                textblock.FontFamily = FontFamily;
                                textblock.FontStyle = FontStyle;
                                textblock.FontWeight = FontWeight;
                                textblock.FontSize = FontSize;

                                Size size = new Size(width, height);

                                // Measuring against the full canvas yields DesiredSize, which is
                                // used to center the label and to find the height of the strip.
                                textblock.Measure(size);

                                double y;
                                if (TextTop)
                                {
                                    y = posy;
                                    if (textMax < y + textblock.DesiredSize.Height)
                                        textMax = y + textblock.DesiredSize.Height;
                                }
                                else
                                {
                                    // Bottom-aligned label; textMax ends as the highest label top,
                                    // which is the top of the strip shared by all labels.
                                    y = posy + height - textblock.DesiredSize.Height;
                                    if (textMax > y)
                                        textMax = y;
                                }

                                // Centers the label on x; the margins set its place inside the
                                // canvas.
                                textblock.Margin = new Thickness(x - textblock.DesiredSize.Width * 0.5, y,
                                    pos + width - x - textblock.DesiredSize.Width * 0.5, posy + height - y - 
                                    textblock.DesiredSize.Height);
                                textblock.Width = textblock.DesiredSize.Width;
                                textblock.HorizontalAlignment = HorizontalAlignment.Left;


                                // A label that would stick out past the left edge is moved to
                                // start at the edge instead of being dropped.
                                if (textblock.Margin.Left < pos)
                                {
                                    textblock.Margin = new Thickness(pos, textblock.Margin.Top, pos + width -
                                        x - textblock.DesiredSize.Width * 0.5, textblock.Margin.Bottom);
                                }

                                // A label is added only when its margins lie within
                                // pos..pos+width.
                                if (textblock.Margin.Left >= pos && textblock.Margin.Right >= 0)
                                {
                                    canvas.Children.Add(textblock);
                                }
                            }
                        }
                        else
                        {
                            // One-pixel vertical tick that spans the current band from posy to
                            // posy+height.
                            Line line = new Line();

                            line.Stroke = Foreground;
                            line.StrokeThickness = 1.0;
                            line.X1 = x;
                            line.X2 = x;
                            line.Y1 = posy;
                            line.Y2 = posy + height;

                            canvas.Children.Add(line);
                        }
                    }
                }


                // With bottom labels, the band is cut so it ends at textMax, above the text. With
                // top labels, the band starts at textMax, below the text.
                if (scalePosIndex == 0)
                {
                    if (TextTop)
                    {
                        height -= textMax - posy;
                        posy = textMax;
                    }
                    else
                    {
                        height = textMax - posy;
                    }
                }

                // Each pass shortens the band for the next one. For example, with 40 pixels left
                // after the labels, ScaleLarge ticks are 36, ScaleMiddle ticks 27 and ScaleSmall
                // ticks about 17.8.
                double factor;

                if (scalePosIndex == 0)
                {
                    factor = 0.90;
                }
                else if (scalePosIndex == 1)
                {
                    factor = 0.75;
                }
                else
                {
                    factor = 0.66;
                }

                // With top labels, posy moves down by the part removed, so the shortened ticks
                // stay against the bottom edge; otherwise they stay anchored at posy.
                if (TextTop)
                {
                    posy = posy + height - height * factor;
                    height *= factor;
                }
                else
                {
                    height *= factor;
                }
            }
        }
    }
}

/*
 * Paints a horizontal spectrum strip running from CenterWaveLength minus half of BandWidth to
 * CenterWaveLength plus half. Changes to either property and resizing all call UpdateStyle.
 * UpdateStyle clears the canvas and, when the size and span are usable, adds one rectangle. That
 * rectangle is filled by SpectraBrush, which holds one gradient stop per unit of wavelength,
 * coloured from SpectraTableTool.color_table or black outside the table's range.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using IxbeRia.Controls.Util;
namespace IxbeRia.Controls
{
    public partial class ObbevikRainbowBar
    {

        #region Fields

        public ObbevikRainbowBar()
        {
            InitializeComponent();
        }
        #endregion Fields

        //---------------------------------------------------------------------
        #region Properties

        public double CenterWaveLength
        {
            get { return (double)GetValue(CenterWaveLengthProperty); }
            set { SetValue(CenterWaveLengthProperty, value); }
        }
        public static readonly DependencyProperty CenterWaveLengthProperty = DependencyProperty.Register("CenterWaveLength", typeof(double), typeof(ObbevikRainbowBar), new UIPropertyMetadata(800.0, StyleChanged));

        public double BandWidth
        {
            get { return (double)GetValue(BandWidthProperty); }
            set { SetValue(BandWidthProperty, value); }
        }
        /// <summary>
        /// With both defaults the span is 800 - 250 = 550 to 800 + 250 = 1050.
        /// </summary>
        public static readonly DependencyProperty BandWidthProperty = DependencyProperty.Register("BandWidth", typeof(double), typeof(ObbevikRainbowBar), new UIPropertyMetadata((double)500, StyleChanged));



        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ObbevikRainbowBar).UpdateStyle();

        }

        #endregion Properties

        //---------------------------------------------------------------------
        #region Event handling

        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // The rectangle takes its size from ActualWidth and ActualHeight, so it has to be
            // rebuilt whenever they change.
            UpdateStyle();
        }
        #endregion Event handling

        //---------------------------------------------------------------------
        #region Methods

        private void UpdateStyle()
        {
            double minimum = CenterWaveLength - BandWidth / 2.0;
            double maximum = CenterWaveLength + BandWidth / 2.0;


            double width = canvas.ActualWidth;
            double height = canvas.ActualHeight;

            // Because the canvas is cleared first, a tiny canvas or a rejected span leaves the bar
            // empty rather than showing the previous rectangle.
            canvas.Children.Clear();
            if (width < 1.0 || height < 1.0)
            {
                return;
            }
            // A span of 2 or less, including any negative BandWidth, draws nothing. The 10000
            // bound also caps how many gradient stops SpectraBrush creates.
            if (maximum > minimum + 2 && maximum - minimum < 10000)
            {

                Rectangle rect = new Rectangle();
                rect.Margin = new Thickness(0);
                rect.Width = width;
                rect.Height = height;
                rect.Fill = SpectraBrush(minimum, maximum);
                canvas.Children.Add(rect);
            }

        }

        private LinearGradientBrush SpectraBrush(double minimum, double maximum)
        {
            GradientStopCollection stops = new GradientStopCollection();

            LinearGradientBrush brush = new LinearGradientBrush();
            brush.StartPoint = new Point(0, 0);
            brush.EndPoint = new Point(1, 0);
            double relative;

            if (maximum > minimum + 2 && maximum - minimum < 10000)
            {
                for (double wavelength = minimum; wavelength < maximum; wavelength++)
                {
                    // Dividing by maximum - minimum - 1 puts the last stop at exactly 1. For 550
                    // to 1050 the loop ends at 1049, giving 499 / 499 = 1, and the first stop at
                    // 550 gives 0.
                    relative = (wavelength - minimum) / (maximum - minimum - 1);
                    if (wavelength <= 100 || wavelength >= 1200)
                    {
                        stops.Add(new GradientStop(Color.FromRgb((byte)0, (byte)0, (byte)0), relative));
                    }
                    else
                    {
                        // The table is indexed from wavelength 100, so 101 reads entry 1. A
                        // fractional wavelength is truncated, so 550.5 reads entry 450.
                        stops.Add(new GradientStop(SpectraTableTool.color_table[(int)(wavelength - 100)], relative));
                    }
                }
            }
            brush.GradientStops = stops;
            return brush;
        }

        #endregion Methods
    }
}

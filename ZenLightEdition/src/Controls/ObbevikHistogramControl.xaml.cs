/*
 * Exposes the settings of a curve and histogram editor as dependency properties: the curve's
 * centre and width on X, its centre and height on Y, two item collections each paired with a data
 * template, a draw mode and two border-point flags. The code-behind only stores these values. No
 * property has a change callback, so nothing in this class redraws or validates when they change,
 * and whatever binds to them does all the drawing and editing.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls.Util;
namespace IxbeRia.Controls
{
    public partial class ObbevikHistogramControl
    {

        #region Fields

        public ObbevikHistogramControl()
        {
            InitializeComponent();
        }
        #endregion Fields

        //---------------------------------------------------------------------
        #region Properties
        public static readonly DependencyProperty CurveCenterProperty = DependencyProperty.Register("CurveCenter",				typeof(double), typeof(ObbevikHistogramControl));
        /// <summary>
        /// These are registered without metadata, so the four curve doubles start at 0.0 and accept
        /// any value, including negatives, without checks here.
        /// </summary>
        public static readonly DependencyProperty CurveWidthProperty = DependencyProperty.Register("CurveWidth",				typeof(double), typeof(ObbevikHistogramControl));
        public static readonly DependencyProperty CurveCenterYProperty = DependencyProperty.Register("CurveCenterY",			typeof(double), typeof(ObbevikHistogramControl));
        public static readonly DependencyProperty CurveHeightProperty = DependencyProperty.Register("CurveHeight",				typeof(double), typeof(ObbevikHistogramControl));
        /// <summary>
        /// Without metadata, the item sources and their templates start as null.
        /// </summary>
        public static readonly DependencyProperty CurveItemsSourceProperty = DependencyProperty.Register("CurveItemsSource",	typeof(System.Collections.IEnumerable), typeof(ObbevikHistogramControl));
        public static readonly DependencyProperty CurveItemTemplateProperty = DependencyProperty.Register("CurveItemTemplate",	typeof(DataTemplate), typeof(ObbevikHistogramControl));
        public static readonly DependencyProperty SelectableCurveItemsSourceProperty = DependencyProperty.Register("SelectableCurveItemsSource",	typeof(System.Collections.IEnumerable), typeof(ObbevikHistogramControl));
        public static readonly DependencyProperty SelectableCurveItemTemplateProperty = DependencyProperty.Register("SelectableCurveItemTemplate",	typeof(DataTemplate), typeof(ObbevikHistogramControl));
        /// <summary>
        /// This is the only non-flag property given an explicit default, Polyline, so the draw mode
        /// is defined even when it is never set.
        /// </summary>
        public static readonly DependencyProperty CurveDrawModeProperty = DependencyProperty.Register("CurveDrawMode",	typeof(CurveDrawModeEnum), typeof(ObbevikHistogramControl), new UIPropertyMetadata(CurveDrawModeEnum.Polyline));

        /// <summary>
        /// Both border-point flags default to false.
        /// </summary>
        public static readonly DependencyProperty BorderPointsFixedInXProperty = DependencyProperty.Register("BorderPointsFixedInX", typeof(bool), typeof(ObbevikHistogramControl), new UIPropertyMetadata(false));

        public static readonly DependencyProperty BorderPointsVisibleProperty = DependencyProperty.Register("BorderPointsVisible", typeof(bool), typeof(ObbevikHistogramControl), new UIPropertyMetadata(false));

        /// <summary>
        /// The property system sets bound and markup values through SetValue directly, so logic
        /// added to this or any other wrapper setter here would not run for them. A change callback
        /// in the registration is the place for such logic.
        /// </summary>
        public System.Collections.IEnumerable CurveItemsSource
        {
            get { return (System.Collections.IEnumerable)GetValue(CurveItemsSourceProperty); }
            set { SetValue(CurveItemsSourceProperty, value); }
        }
        public  CurveDrawModeEnum CurveDrawMode
        {
            get { return (CurveDrawModeEnum) GetValue(CurveDrawModeProperty); }
            set { SetValue(CurveDrawModeProperty, value); }
        }

        public double CurveCenter
        {
            get { return (double)GetValue(CurveCenterProperty); }
            set { SetValue(CurveCenterProperty, value); }
        }
        public double CurveWidth
        {
            get { return (double)GetValue(CurveWidthProperty); }
            set { SetValue(CurveWidthProperty, value); }
        }
        public double CurveCenterY
        {
            get { return (double)GetValue(CurveCenterYProperty); }
            set { SetValue(CurveCenterYProperty, value); }
        }
        public double CurveHeight
        {
            get { return (double)GetValue(CurveHeightProperty); }
            set { SetValue(CurveHeightProperty, value); }
        }
        /// <summary>
        /// This flag is independent of BorderPointsVisible; each can be set without the other.
        /// </summary>
        public bool BorderPointsFixedInX
        {
            get { return (bool)GetValue(BorderPointsFixedInXProperty); }
            set { SetValue(BorderPointsFixedInXProperty, value); }
        }
        public bool BorderPointsVisible
        {
            get { return (bool)GetValue(BorderPointsVisibleProperty); }
            set { SetValue(BorderPointsVisibleProperty, value); }
        }
        public DataTemplate CurveItemTemplate
        {
            get { return (DataTemplate)GetValue(CurveItemTemplateProperty); }
            set { SetValue(CurveItemTemplateProperty, value); }
        }

        /// <summary>
        /// This collection and its template are independent of CurveItemsSource and
        /// CurveItemTemplate, so setting one pair leaves the other unchanged.
        /// </summary>
        public System.Collections.IEnumerable SelectableCurveItemsSource
        {
            get { return (System.Collections.IEnumerable)GetValue(SelectableCurveItemsSourceProperty); }
            set { SetValue(SelectableCurveItemsSourceProperty, value); }
        }
        public DataTemplate SelectableCurveItemTemplate
        {
            get { return (DataTemplate)GetValue(SelectableCurveItemTemplateProperty); }
            set { SetValue(SelectableCurveItemTemplateProperty, value); }
        }

        #endregion Properties
    }
}

/*
 * Draws a laser symbol whose stroke and two background fills follow the laser state. Nine state
 * brushes (stroke, inner back and outer back for each of enabled, disabled and critical) and the
 * two flags IsLaserCritical and IsLaserEnabled are dependency properties that all share the
 * StyleChanged callback. Any change to one of them runs UpdateStyle, which copies the matching
 * three brushes into LaserBrush, LaserInnerBackBrush and LaserOuterBackBrush. Critical wins over
 * enabled, and enabled wins over disabled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for LaserSymbol1.xaml
    /// </summary>
    public partial class LaserSymbol1 : Viewbox
    {
        #region Brushes
        /// <summary>
        /// Combined stroke brush, written by UpdateStyle. It also carries StyleChanged, so a value
        /// set from outside starts UpdateStyle and is replaced at once by the brush for the current
        /// state. To change the colour, set LaserEnabledBrush, LaserDisabledBrush or
        /// LaserCriticalBrush instead. When UpdateStyle assigns a new brush here, the nested
        /// callback recomputes the same three values. These assignments settle because WPF raises
        /// no change for an unchanged value.
        /// </summary>
        public static readonly DependencyProperty LaserBrushProperty =
            DependencyProperty.Register(
                "LaserBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Black), StyleChanged));
        /// <summary>
        /// Combined inner background, taken from the three LaserInner*BackBrush values; like
        /// LaserBrush, it is overwritten on every state or brush change.
        /// </summary>
        public static readonly DependencyProperty LaserInnerBackBrushProperty =
            DependencyProperty.Register(
                "LaserInnerBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Yellow), StyleChanged));
        public static readonly DependencyProperty LaserOuterBackBrushProperty =
            DependencyProperty.Register(
                "LaserOuterBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Yellow), StyleChanged));

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. XAML and bindings use the
        /// dependency property directly, so any logic added here would not run for them.
        /// </summary>
        public Brush LaserBrush
        {
            get { return (Brush)GetValue(LaserBrushProperty); }
            set { SetValue(LaserBrushProperty, value); }
        }

        public Brush LaserInnerBackBrush
        {
            get { return (Brush)GetValue(LaserInnerBackBrushProperty); }
            set { SetValue(LaserInnerBackBrushProperty, value); }
        }

        public Brush LaserOuterBackBrush
        {
            get { return (Brush)GetValue(LaserOuterBackBrushProperty); }
            set { SetValue(LaserOuterBackBrushProperty, value); }
        }
        #endregion

        #region LaserState
        /// <summary>
        /// Per-state palettes. By default, enabled is a red stroke on yellow backs, disabled a
        /// black stroke on gray backs, and critical a yellow stroke on red backs. Each default
        /// brush instance is shared by every LaserSymbol1. Each entry carries StyleChanged, so
        /// editing a palette updates the combined brushes straight away.
        /// </summary>
        public static readonly DependencyProperty LaserEnabledBrushProperty =
            DependencyProperty.Register(
                "LaserEnabledBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Red), StyleChanged));
        public static readonly DependencyProperty LaserDisabledBrushProperty =
            DependencyProperty.Register(
                "LaserDisabledBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Black), StyleChanged));
        public static readonly DependencyProperty LaserCriticalBrushProperty = DependencyProperty.Register(
                "LaserCriticalBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Yellow), StyleChanged));
        public static readonly DependencyProperty LaserInnerEnabledBackBrushProperty =
            DependencyProperty.Register(
                "LaserInnerEnabledBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Yellow), StyleChanged));
        public static readonly DependencyProperty LaserInnerDisabledBackBrushProperty =
            DependencyProperty.Register(
                "LaserInnerDisabledBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Gray), StyleChanged));
        public static readonly DependencyProperty LaserInnerCriticalBackBrushProperty =
            DependencyProperty.Register(
                "LaserInnerCriticalBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Red), StyleChanged));
        public static readonly DependencyProperty LaserOuterEnabledBackBrushProperty =
           DependencyProperty.Register(
               "LaserOuterEnabledBackBrush",
               typeof(Brush),
               typeof(LaserSymbol1),
               new UIPropertyMetadata(new SolidColorBrush(Colors.Yellow), StyleChanged));
        public static readonly DependencyProperty LaserOuterDisabledBackBrushProperty =
            DependencyProperty.Register(
                "LaserOuterDisabledBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Gray), StyleChanged));
        public static readonly DependencyProperty LaserOuterCriticalBackBrushProperty =
            DependencyProperty.Register(
                "LaserOuterCriticalBackBrush",
                typeof(Brush),
                typeof(LaserSymbol1),
                new UIPropertyMetadata(new SolidColorBrush(Colors.Red), StyleChanged));

        public Brush LaserEnabledBrush
        {
            get { return (Brush)GetValue(LaserEnabledBrushProperty); }
            set { SetValue(LaserEnabledBrushProperty, value); }
        }

        public Brush LaserDisabledBrush
        {
            get { return (Brush)GetValue(LaserDisabledBrushProperty); }
            set { SetValue(LaserDisabledBrushProperty, value); }
        }

        public Brush LaserCriticalBrush
        {
            get { return (Brush)GetValue(LaserCriticalBrushProperty); }
            set { SetValue(LaserCriticalBrushProperty, value); }
        }

        public Brush LaserInnerEnabledBackBrush
        {
            get { return (Brush)GetValue(LaserInnerEnabledBackBrushProperty); }
            set { SetValue(LaserInnerEnabledBackBrushProperty, value); }
        }

        public Brush LaserInnerDisabledBackBrush
        {
            get { return (Brush)GetValue(LaserInnerDisabledBackBrushProperty); }
            set { SetValue(LaserInnerDisabledBackBrushProperty, value); }
        }

        public Brush LaserInnerCriticalBackBrush
        {
            get { return (Brush)GetValue(LaserInnerCriticalBackBrushProperty); }
            set { SetValue(LaserInnerCriticalBackBrushProperty, value); }
        }

        public Brush LaserOuterEnabledBackBrush
        {
            get { return (Brush)GetValue(LaserOuterEnabledBackBrushProperty); }
            set { SetValue(LaserOuterEnabledBackBrushProperty, value); }
        }

        public Brush LaserOuterDisabledBackBrush
        {
            get { return (Brush)GetValue(LaserOuterDisabledBackBrushProperty); }
            set { SetValue(LaserOuterDisabledBackBrushProperty, value); }
        }

        public Brush LaserOuterCriticalBackBrush
        {
            get { return (Brush)GetValue(LaserOuterCriticalBackBrushProperty); }
            set { SetValue(LaserOuterCriticalBackBrushProperty, value); }
        }

        /// <summary>
        /// Chooses the enabled palette, but has no visible effect while IsLaserCritical is true,
        /// because UpdateStyle tests the critical flag first.
        /// </summary>
        public static readonly DependencyProperty IsLaserEnabledProperty = DependencyProperty.Register(
            "IsLaserEnabled",
            typeof(bool),
            typeof(LaserSymbol1),
            new UIPropertyMetadata(false, StyleChanged));

        /// <summary>
        /// Takes priority over IsLaserEnabled: with critical true, the critical palette shows
        /// whether enabled is true or false.
        /// </summary>
        public static readonly DependencyProperty IsLaserCriticalProperty = DependencyProperty.Register(
            "IsLaserCritical",
            typeof(bool),
            typeof(LaserSymbol1),
            new UIPropertyMetadata(false, StyleChanged));


        public bool IsLaserCritical
        {
            get { return (bool)GetValue(IsLaserCriticalProperty); }
            set { SetValue(IsLaserCriticalProperty, value); }
        }

        public bool IsLaserEnabled
        {
            get { return (bool)GetValue(IsLaserEnabledProperty); }
            set { SetValue(IsLaserEnabledProperty, value); }
        }
        #endregion

        /// <summary>
        /// Shared change callback for every property of this class. The cast holds because each
        /// property is registered with LaserSymbol1 as owner. All three combined brushes are
        /// recomputed whichever property changed.
        /// </summary>
        private static void StyleChanged(DependencyObject a_DependencyObject, DependencyPropertyChangedEventArgs
                                                                              a_DepPropChangedEventArgs)
        {
            ((LaserSymbol1)a_DependencyObject).UpdateStyle(a_DepPropChangedEventArgs.Property.Name);
        }

        /// <summary>
        /// Example with the default brushes: enabled true and critical false gives a red stroke and
        /// yellow backs. Setting critical to true then gives a yellow stroke and red backs.
        /// Clearing it returns to the enabled look, because IsLaserEnabled was never touched.
        /// </summary>
        private void UpdateStyle(string a_PropertyName)
        {
            // All three outputs must use the same priority order; otherwise the stroke and the
            // fills would show different states.
            LaserBrush = IsLaserCritical ? LaserCriticalBrush : (IsLaserEnabled ? LaserEnabledBrush : LaserDisabledBrush);
            LaserInnerBackBrush = IsLaserCritical ? LaserInnerCriticalBackBrush :
                      (IsLaserEnabled ? LaserInnerEnabledBackBrush : LaserInnerDisabledBackBrush);
            LaserOuterBackBrush = IsLaserCritical ? LaserOuterCriticalBackBrush :
                      (IsLaserEnabled ? LaserOuterEnabledBackBrush : LaserOuterDisabledBackBrush);
        }

        /// <summary>
        /// constructor
        /// </summary>
        public LaserSymbol1()
        {
            InitializeComponent();

            // Defaults raise no callback. Without this call the control would start with the
            // combined brushes' own defaults (black stroke, yellow backs) instead of the disabled
            // palette (black stroke, gray backs).
            UpdateStyle("");
        }
    }
}

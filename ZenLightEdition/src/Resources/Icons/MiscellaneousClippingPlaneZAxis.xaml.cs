/*
 * Icon content control with two dependency properties, a clipping plane mode and a brush, that
 * styles and bindings can set; the constructor loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousClippingPlaneZAxis.xaml
    /// </summary>
    public partial class MiscellaneousClippingPlaneZAxis : ContentControl
    {
        public MiscellaneousClippingPlaneZAxis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These wrappers go through GetValue and SetValue, so bindings, styles and change
        /// notification all apply.
        /// </summary>
        public ClippingPlaneMode ClippingPlaneMode
        {
            get { return (ClippingPlaneMode)GetValue(ClippingPlaneModeProperty); }
            set { SetValue(ClippingPlaneModeProperty, value); }
        }

        public Brush ClippingPlaneBrush
        {
            get { return (Brush)GetValue(ClippingPlaneBrushProperty); }
            set { SetValue(ClippingPlaneBrushProperty, value); }
        }


        /// <summary>
        /// When unset, the mode reads as ClippingPlaneMode.Position1.
        /// </summary>
        public static readonly DependencyProperty ClippingPlaneModeProperty = DependencyProperty.Register(
            "ClippingPlaneMode", typeof(ClippingPlaneMode), typeof(MiscellaneousClippingPlaneZAxis),
            new UIPropertyMetadata(IxbeRia.Resources.Icons.ClippingPlaneMode.Position1));

        /// <summary>
        /// The default is a solid RGB (228, 54, 54) brush, created once in this static initializer
        /// and used by every instance that leaves the property unset.
        /// </summary>
        public static readonly DependencyProperty ClippingPlaneBrushProperty = DependencyProperty.Register(
            "ClippingPlaneBrush", typeof(Brush), typeof(MiscellaneousClippingPlaneZAxis),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromRgb(228, 54, 54))));
            
    }
}

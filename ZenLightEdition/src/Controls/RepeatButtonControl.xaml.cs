/*
 * Repeat button that draws a small triangular arrow, with its direction and its brush exposed as
 * dependency properties. A static change callback rebuilds the arrowPath geometry from path markup
 * whenever Direction changes, so the arrow is only redrawn through that callback.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for RepeatButtonControl.xaml
    /// </summary>
    public partial class RepeatButtonControl : RepeatButton
    {
        public Direction Direction
        {
            get { return (Direction)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        /// <summary>
        /// Default is Left. Change callbacks fire only on a real change, so while Direction stays
        /// Left the callback never runs and arrowPath keeps whatever Data its markup gives it.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.Register("Direction", typeof(Direction), typeof(RepeatButtonControl),
            new UIPropertyMetadata(IxbeRia.Controls.Direction.Left, DirectionChanged));

        private static void DirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RepeatButtonControl control = d as RepeatButtonControl;
            if (control == null)
            {
                return;
            }

            // A new converter parses the path text into Geometry on each change; the as-cast
            // yields null if the result is not a Geometry.
            GeometryConverter converter = new GeometryConverter();
            switch (control.Direction)
            {
                case Direction.Left:
                    // Each arrow is a triangle in an 8-unit box: here the vertical edge runs from
                    // (4,0) to (4,8) and the tip sits at (0,4), so it points left.
                    control.arrowPath.Data = converter.ConvertFromString("M 4 0 L 4 8 L 0 4 Z")
                                               as Geometry;
                    break;
                case Direction.Right:
                    control.arrowPath.Data = converter.ConvertFromString("M 0 0 L 4 4 L 0 8 Z")
                                               as Geometry;
                    break;
                case Direction.Up:
                    // Up: the base runs from (0,4) to (8,4) and the tip is at (4,0).
                    control.arrowPath.Data = converter.ConvertFromString("M 0 4 L 4 0 L 8 4 Z")
                                               as Geometry;
                    break;
                case Direction.Down:
                    control.arrowPath.Data = converter.ConvertFromString("M 0 0 L 4 4 L 8 0 Z")
                                               as Geometry;
                    break;
                // Any other Direction value clears the geometry, so no arrow is drawn.
                default:
                    control.arrowPath.Data = null;
                    break;
            }
        }

        /// <summary>
        /// Defaults to the system window-text brush until a caller or style sets another
        /// SolidColorBrush.
        /// </summary>
        public static readonly DependencyProperty ArrowColorProperty =
            DependencyProperty.Register("ArrowColor", typeof(SolidColorBrush), typeof(RepeatButtonControl),
            new UIPropertyMetadata(SystemColors.WindowTextBrush));

        public SolidColorBrush ArrowColor
        {
            get { return (SolidColorBrush)GetValue(ArrowColorProperty); }
            set { SetValue(ArrowColorProperty, value); }
        }

        public RepeatButtonControl()
        {
            InitializeComponent();
        }
    }
}

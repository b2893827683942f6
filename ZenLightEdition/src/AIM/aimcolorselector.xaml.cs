/*
 * A button-based colour picker that exposes its state as dependency properties for markup to bind
 * and style. These are the chosen brush, a DataItems list of colours, a label text and its brush,
 * the selected index, and the swatch sizes for the button and the popup. The only logic in code is
 * the click handler. It marks clicks whose source is a ComboBox as handled, so further routed
 * handlers that skip handled events do not treat them as the selector's own click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimColorSelector.xaml
    /// </summary>
    public partial class AimColorSelector : ButtonBase
    {
        /// <summary>
        /// The metadata gives no default, so Color, ColorList, Text and TextColor start as null.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
           DependencyProperty.Register("Color", typeof(System.Windows.Media.Brush), typeof(AimColorSelector), new UIPropertyMetadata());

        public static readonly DependencyProperty ColorListProperty =
            DependencyProperty.Register("ColorList", typeof(DataItems), typeof(AimColorSelector), new UIPropertyMetadata());

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(AimColorSelector), new UIPropertyMetadata());

        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor", typeof(System.Windows.Media.Brush), typeof(AimColorSelector), new UIPropertyMetadata());

        /// <summary>
        /// Without an explicit default, SelectedIndex starts at 0, the default for int.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(AimColorSelector), new UIPropertyMetadata());

        /// <summary>
        /// Swatch size defaults: 22 by 14 for the button region and 18 by 9 for the popup region.
        /// </summary>
        public static readonly DependencyProperty ColorRegionWidthProperty =
            DependencyProperty.Register("ColorRegionWidth", typeof(int), typeof(AimColorSelector), new UIPropertyMetadata(22));

        public static readonly DependencyProperty ColorRegionHeightProperty =
            DependencyProperty.Register("ColorRegionHeight", typeof(int), typeof(AimColorSelector), new UIPropertyMetadata(14));

        public static readonly DependencyProperty PopupColorRegionWidthProperty =
            DependencyProperty.Register("PopupColorRegionWidth", typeof(int), typeof(AimColorSelector), new UIPropertyMetadata(18));

        public static readonly DependencyProperty PopupColorRegionHeightProperty =
            DependencyProperty.Register("PopupColorRegionHeight", typeof(int), typeof(AimColorSelector), new UIPropertyMetadata(9));

        public AimColorSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The CLR wrappers only call GetValue and SetValue. Bindings, styles and animations set
        /// the dependency property directly, so logic added to these setters would not run for
        /// them.
        /// </summary>
        public System.Windows.Media.Brush Color
        {
            get { return (System.Windows.Media.Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public DataItems ColorList
        {
            get { return (DataItems)GetValue(ColorListProperty); }
            set { SetValue(ColorListProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public System.Windows.Media.Brush TextColor
        {
            get { return (System.Windows.Media.Brush)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public int ColorRegionWidth
        {
            get { return (int)GetValue(ColorRegionWidthProperty); }
            set { SetValue(ColorRegionWidthProperty, value); }
        }

        public int ColorRegionHeight
        {
            get { return (int)GetValue(ColorRegionHeightProperty); }
            set { SetValue(ColorRegionHeightProperty, value); }
        }

        public int PopupColorRegionWidth
        {
            get { return (int)GetValue(PopupColorRegionWidthProperty); }
            set { SetValue(PopupColorRegionWidthProperty, value); }
        }

        public int PopupColorRegionHeight
        {
            get { return (int)GetValue(PopupColorRegionHeightProperty); }
            set { SetValue(PopupColorRegionHeightProperty, value); }
        }

        private void OnClicked(object o, RoutedEventArgs e)
        {
            // The test uses e.Source, the element that raised the event, rather than sender, which
            // is the element the handler is attached to.
            if (e.Source is ComboBox)
            {
                e.Handled = true;
            }
        }
    }
}

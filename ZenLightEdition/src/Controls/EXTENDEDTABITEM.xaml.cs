/*
 * Adds an icon and three brushes to a TabItem as dependency properties so a style or template can
 * bind to them for the normal, hover and pressed looks; the class only stores the values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Automation;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ExtendedTabItem.xaml
    /// </summary>
    public partial class ExtendedTabItem : TabItem
    {
        /// <summary>
        /// Registered with RegisterAttached, so the value can be stored on any DependencyObject
        /// through SetValue; the wrapper reads and writes it on this tab, and it defaults to null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.RegisterAttached("Icon", typeof(FrameworkElement), typeof(ExtendedTabItem), new UIPropertyMetadata(null));

        public FrameworkElement Icon
        {
            get
            { return (FrameworkElement)this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Like the brushes below, defaults to null, so no brush applies unless one is set.
        /// </summary>
        public static readonly DependencyProperty DefaultBrushProperty = DependencyProperty.RegisterAttached("DefaultBrush", typeof(Brush), typeof(ExtendedTabItem), new UIPropertyMetadata(null));
        public Brush DefaultBrush
        {
            get
            { return (Brush)this.GetValue(DefaultBrushProperty); }
            set { this.SetValue(DefaultBrushProperty, value); }
        }
        
        public static readonly DependencyProperty MouseOverBrushProperty = DependencyProperty.RegisterAttached("MouseOverBrush", typeof(Brush), typeof(ExtendedTabItem), new UIPropertyMetadata(null));
        public Brush MouseOverBrush
        {
            get
            { return (Brush)this.GetValue(MouseOverBrushProperty); }
            set { this.SetValue(MouseOverBrushProperty, value); }
        }

        
        public static readonly DependencyProperty MouseDownBrushProperty = DependencyProperty.RegisterAttached("MouseDownBrush", typeof(Brush), typeof(ExtendedTabItem), new UIPropertyMetadata(null));
        public Brush MouseDownBrush
        {
            get
            { return (Brush)this.GetValue(MouseDownBrushProperty); }
            set { this.SetValue(MouseDownBrushProperty, value); }
        }

        public ExtendedTabItem()
        {
            InitializeComponent();
        }
    }
}

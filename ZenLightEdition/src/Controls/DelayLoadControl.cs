/*
 * Holds a source string and builds the element it names only the first time the control becomes
 * visible, then keeps that element as its single visual child. The visibility handler creates it
 * through Helpers.UIElementFromSource and registers it, and the two visual overrides report it to
 * layout and rendering. Changing Source later rebuilds nothing, since the handler stops once an
 * element exists.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

using IxbeRia.Utilities;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Element content written inside the control in XAML is assigned to Source.
    /// </summary>
    [ContentProperty("Source")]
    public class DelayLoadControl : Control
    {
        #region fields
        private Visual visual;
        #endregion

        #region properties

        public static readonly DependencyProperty SourceProperty =
           DependencyProperty.Register("Source", typeof(string), typeof(DelayLoadControl),
               new UIPropertyMetadata(null));

        #endregion properties

        static DelayLoadControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DelayLoadControl), new FrameworkPropertyMetadata(typeof(DelayLoadControl)));
        }

        #region construction
        public DelayLoadControl()
        {
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(DelayLoadControl_IsVisibleChanged);
        }
        public DelayLoadControl(string source)
        {
            Source = source;
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(DelayLoadControl_IsVisibleChanged);
        }


        #endregion construction

        #region source
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        #endregion source

        /// <summary>
        /// Runs on every visibility change but builds only once: hidden, already built or empty
        /// Source all return early, and an empty Source is tried again the next time the control is
        /// shown.
        /// </summary>
        private void DelayLoadControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
                return;

            if (visual != null)
                return;

            if (string.IsNullOrEmpty(Source))
                return;

            visual = Helpers.UIElementFromSource(Source);
            AddVisualChild(visual);
        }

        #region Visual overrides
        protected override int VisualChildrenCount
        {
            // Zero or one child, matching whether the element has been built yet.
            get { if (visual == null) return 0; else return 1; }
        }
        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) return null;
            return visual;
        }

        #endregion  //  Visual overrides

        public UIElement GetVisual()
        {
            return visual as UIElement;
        }

    }
}

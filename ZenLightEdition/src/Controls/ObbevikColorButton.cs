/*
 * A toggle button that shows a colour: Color fills the button and ContentBrush draws its content.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Mirrors two brush dependency properties onto the inherited ones: each change of Color is
    /// copied into Background, and each change of ContentBrush into Foreground, by the
    /// property-changed callbacks registered with them.
    /// </summary>
    public class ObbevikColorButton : ToggleButton
    {
        /// <summary>
        /// The default is null, and the callback runs only on a change, so Background keeps its
        /// inherited or styled value until Color is first set.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Brush), typeof(ObbevikColorButton),
                new PropertyMetadata(null, OnColorChanged));

        public static readonly DependencyProperty ContentBrushProperty =
            DependencyProperty.Register("ContentBrush", typeof(Brush), typeof(ObbevikColorButton),
                new PropertyMetadata(null, OnContentBrushChanged));

        public Brush Color
        {
            get { return (Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public Brush ContentBrush
        {
            get { return (Brush)GetValue(ContentBrushProperty); }
            set { SetValue(ContentBrushProperty, value); }
        }

        /// <summary>
        /// The copy goes one way only: setting Background directly later leaves Color unchanged,
        /// and setting Color to null clears Background.
        /// </summary>
        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ObbevikColorButton)d).Background = (Brush)e.NewValue;
        }

        private static void OnContentBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ObbevikColorButton)d).Foreground = (Brush)e.NewValue;
        }
    }
}

/*
 * A toggle button whose background is ColorOn while it is checked and ColorOff otherwise.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Keeps Background equal to ColorOn while IsChecked is true and to ColorOff otherwise.
    /// UpdateBackground recomputes it whenever the button is checked or unchecked, or either brush
    /// changes.
    /// </summary>
    public class ObbevikIconButton : ToggleButton
    {
        public static readonly DependencyProperty ColorOffProperty =
            DependencyProperty.Register("ColorOff", typeof(Brush), typeof(ObbevikIconButton),
                new PropertyMetadata(null, OnColorChanged));

        public static readonly DependencyProperty ColorOnProperty =
            DependencyProperty.Register("ColorOn", typeof(Brush), typeof(ObbevikIconButton),
                new PropertyMetadata(null, OnColorChanged));

        public Brush ColorOff
        {
            get { return (Brush)GetValue(ColorOffProperty); }
            set { SetValue(ColorOffProperty, value); }
        }

        public Brush ColorOn
        {
            get { return (Brush)GetValue(ColorOnProperty); }
            set { SetValue(ColorOnProperty, value); }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            UpdateBackground();
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            UpdateBackground();
        }

        /// <summary>
        /// Both properties share this callback. It rereads both brushes, so it does not matter
        /// which one changed, and a change to the brush not in use leaves the shown one as it is.
        /// </summary>
        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ObbevikIconButton)d).UpdateBackground();
        }

        private void UpdateBackground()
        {
            // A null IsChecked counts as not checked and shows ColorOff. A null brush clears
            // Background.
            Background = IsChecked == true ? ColorOn : ColorOff;
        }
    }
}

/*
 * A text label given by a string library (Name, such as "Library.xll_lsm") and a key into it
 * (Key). No string library is loaded here, so the label shows its Key. It is a bare UIElement, not
 * a FrameworkElement, because the library names are not valid element names: it can stand in a
 * panel and, wrapped by the TextBlock, inside a TextBlock. Font and brush come from the element
 * that holds it.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public class Resx : UIElement
    {
        public string Name { get; set; }

        public string Key { get; set; }

        protected override Size MeasureCore(Size availableSize)
        {
            FormattedText text = CreateText(availableSize.Width);
            return new Size(text.WidthIncludingTrailingWhitespace, text.Height);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawText(CreateText(RenderSize.Width), new Point(0, 0));
        }

        /// <summary>
        /// The text wraps at maxWidth when that is a positive finite width.
        /// </summary>
        private FormattedText CreateText(double maxWidth)
        {
            DependencyObject fontSource = VisualTreeHelper.GetParent(this) ?? this;
            Typeface typeface = new Typeface(TextElement.GetFontFamily(fontSource), TextElement.GetFontStyle(fontSource),
                TextElement.GetFontWeight(fontSource), TextElement.GetFontStretch(fontSource));
            FormattedText text = new FormattedText(Key ?? "", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                typeface, TextElement.GetFontSize(fontSource), TextElement.GetForeground(fontSource), VisualTreeHelper.GetDpi(this).PixelsPerDip);
            if (maxWidth > 0 && !double.IsInfinity(maxWidth))
            {
                text.MaxTextWidth = maxWidth;
            }

            return text;
        }
    }
}

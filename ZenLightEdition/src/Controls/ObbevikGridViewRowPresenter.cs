/*
 * Row presenter for a grid view. It lets the base class arrange the cells, then sets every cell
 * element to stretch horizontally and center vertically.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public class ObbevikGridViewRowPresenter : GridViewRowPresenter
        {
            protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeSize)
            {
                // The base arrange places the cells first; its returned size is not used.
                base.ArrangeOverride(arrangeSize);

                double controlWidth = 0;
                int count = this.VisualChildrenCount;
                for (int i = 0; i < count; i++)
                {
                    Visual child = this.GetVisualChild(i);
                    if ((child is UIElement) && (child is FrameworkElement))
                    {
                        (child as FrameworkElement).HorizontalAlignment = HorizontalAlignment.Stretch;
                        (child as FrameworkElement).VerticalAlignment = VerticalAlignment.Center;
                    }

                    controlWidth += this.Columns[i].ActualWidth;
                }

                // Reports the full offered size rather than the base result, so the row takes all
                // the space it is given.
                return arrangeSize;
            }
        }
}

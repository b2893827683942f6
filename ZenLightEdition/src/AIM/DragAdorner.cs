/*
 * Shows a copy of a dragged element on an adorner layer: a rectangle of the element's size painted
 * with the given brush, moved by SetOffsets relative to the element's own place. It takes no
 * hits, so the drop target under the cursor still gets the drag events.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxbeRia.AIM
{
    public class DragAdorner : Adorner
    {
        private readonly Size size;
        private readonly Brush brush;
        private double left;
        private double top;

        public DragAdorner(UIElement adornedElement, Size size, Brush brush)
            : base(adornedElement)
        {
            this.size = size;
            this.brush = brush;
            IsHitTestVisible = false;
        }

        public void SetOffsets(double left, double top)
        {
            this.left = left;
            this.top = top;
            AdornerLayer layer = Parent as AdornerLayer;
            if (layer != null)
            {
                layer.Update(AdornedElement);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(brush, null, new Rect(size));
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransformGroup group = new GeneralTransformGroup();
            group.Children.Add(base.GetDesiredTransform(transform));
            group.Children.Add(new TranslateTransform(left, top));
            return group;
        }
    }
}

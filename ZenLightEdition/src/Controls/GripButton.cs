/*
 * A square thumb at one end or side of a resizable element. ConnectParent hands its drags to that
 * element: StartResize when a drag begins, Resize with each movement and this grip's Position, and
 * EndResize when the drag ends.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace IxbeRia.Controls
{
    public class GripButton : Thumb
    {
        private IResizable resizable;

        public GripButtonPosition Position { get; set; }

        public void ConnectParent(IResizable parent)
        {
            resizable = parent;
            DragStarted += delegate { resizable.StartResize(); };
            DragDelta += delegate(object sender, DragDeltaEventArgs e) { resizable.Resize(new Point(e.HorizontalChange, e.VerticalChange), Position); };
            DragCompleted += delegate { resizable.EndResize(); };
        }
    }
}

/*
 * Carries the state of one in-app drag gesture for host controls that forward their mouse and drag
 * events to it. A left-button press records a start point. On mouse move the host calls
 * DragStartObject, which rejects small moves and hit-tests the press location. DoDragDrop then
 * runs the blocking WPF drag loop with translucent copies of the dragged elements on the main
 * window's adorner layer. During that loop, DragEnter, DragOver and DragLeave move, show and hide
 * the adorners, and Drop returns the payload stored under the custom format.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;
using IxbeRia.Controls.Util;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
    /// <summary>
    /// This class helps with drag and drop interaction
    /// internally used formatIdentifier: "AimListDragDrop"
    /// </summary>
    public class DragDropHelper
    {
        private string formatIdentifier;
        /// <summary>
        /// The setter also refreshes the cached DataFormat. Its Name equals the identifier, so
        /// DoDragDrop, DragOver and Drop all use the same key.
        /// </summary>
        public string FormatIdentifier
        {
            get
            {
                return formatIdentifier;
            }
            set
            {
                formatIdentifier = value;
                format = DataFormats.GetDataFormat(formatIdentifier);
            }
        }
        private Type containerType;
        /// <summary>
        /// When set, DragOver refuses drops whose event source has no matching visual parent.
        /// </summary>
        public Type ContainerType
        {
            get
            {
                return containerType;
            }
            set
            {
                containerType = value;
            }
        }
        private DataFormat format;
        /// <summary>
        /// The press location in the coordinates the host passed in; null means no drag can start.
        /// </summary>
        private Nullable<Point> beginDragPoint;

        /// <summary>
        /// Holds one adorner per dragged element, and exists only for the duration of DoDragDrop.
        /// </summary>
        private DragAdorner[] dragAdorners;

        private bool inDragDop;
        /// <summary>
        /// True only while the blocking DragDrop.DoDragDrop call is running.
        /// </summary>
        public bool InDragDop
        {
            get
            {
                return inDragDop;
            }
        }

        public DragDropHelper()
        {
            // Goes through the property so that format is initialized before any drag.
            FormatIdentifier = "AimListDragDrop";
            this.dragAdorners = null;
            this.containerType = null;
            this.beginDragPoint = null;
            this.inDragDop = false;
        }

        public void PreviewMouseLeftButtonDown(Type containerType, Point currentPoint, MouseButtonEventArgs e)
        {
            // Presses on a text Run never arm a drag.
            if (e.OriginalSource is System.Windows.Documents.Run)
            {
                return;
            }

            // The containerType argument, independent of the ContainerType property, limits arming
            // to presses for which VisualTreeHelperEx.FindVisualParent returns a parent.
            if (containerType != null)
            {
                DependencyObject obj = VisualTreeHelperEx.FindVisualParent((DependencyObject)e.OriginalSource, containerType);
                if (obj == null)
                {
                    return;
                }
            }
            beginDragPoint = currentPoint;
        }
        public void PreviewMouseLeftButtonUp()
        {
            // Releasing the button disarms the drag, so a later move without a new press cannot
            // start one.
            beginDragPoint = null;
        }

        private AdornerLayer InitializeAdornerLayer(UIElement[] elementsToDrag)
        {
            // Adorners go on the layer above the main window's content, so they can follow the
            // cursor across the whole window.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)System.Windows.Application.Current.MainWindow.Content);
            dragAdorners = new DragAdorner[elementsToDrag.Length];
            for (int i = 0; i < elementsToDrag.Length; i++)
            {
                // The VisualBrush paints an image of the element at its RenderSize, drawn at 70
                // percent opacity.
                VisualBrush b = new VisualBrush(elementsToDrag[i]);
                dragAdorners[i] = new DragAdorner(elementsToDrag[i], elementsToDrag[i].RenderSize, b);
                dragAdorners[i].Opacity = 0.7;
                layer.Add(dragAdorners[i]);
            }
            return layer;
        }
        private void UpdateDragAdornerLocation(UIElement target, Point moveTo)
        {
            // There is nothing to move before the adorners exist or after the press point has been
            // cleared.
            if (dragAdorners == null || !beginDragPoint.HasValue)
            {
                return;
            }
            // calculate the offset
            Point diffOffset = target.TranslatePoint(beginDragPoint.Value, (UIElement)System.Windows.Application.Current.MainWindow.Content);
            // diffOffset is the press point translated from target coordinates into main-window
            // content coordinates, and each adorner is offset by the cursor minus that point. For
            // example, a press mapping to (110, 60) with the cursor at (150, 80) gives an offset
            // of (40, 20).
            for (int i = 0; i < dragAdorners.Length; i++)
            {
                dragAdorners[i].SetOffsets(moveTo.X - diffOffset.X, moveTo.Y - diffOffset.Y);
            }
        }

        public DependencyObject DragStartObject(UIElement container, Point currentPoint, MouseEventArgs e)
        {
            // Moves without the left button held, or without a recorded press, never start a drag.
            if (e.LeftButton != MouseButtonState.Pressed || !beginDragPoint.HasValue)
            {
                return null;
            }
            // A box of five units on each side counts as a click, not a drag. For example, with a
            // press at (100, 100), a cursor at (104, 103) returns null and a cursor at (106, 100)
            // continues.
            if (currentPoint.X >= beginDragPoint.Value.X - 5 && currentPoint.X <= beginDragPoint.Value.X + 5
                && currentPoint.Y >= beginDragPoint.Value.Y - 5 && currentPoint.Y <= beginDragPoint.Value.Y + 5)
            {
                return null;
            }
            // Hit-tests at the original press point rather than the current cursor, so the result
            // is the element first pressed.
            IInputElement data = container.InputHitTest(beginDragPoint.Value);
            if (data == null)
            {
                return null;
            }
            // Only DependencyObject hits are returned; any other IInputElement yields null.
            if (!(data is DependencyObject))
            {
                return null;
            }
            return (DependencyObject)data;
        }

        public void DoDragDrop(UIElement dragSource, UIElement[] elementsToDrag, object dataToDrag)
        {
            AdornerLayer adornerLayer;

            // Without elements to drag, no adorners are created and no layer is held.
            if (elementsToDrag != null)
                adornerLayer = InitializeAdornerLayer(elementsToDrag);
            else
                adornerLayer = null;

            System.Windows.DataObject data = new System.Windows.DataObject();
            // Stores the payload under format.Name, the key that DragOver and Drop test.
            data.SetData(format.Name, dataToDrag);

            double originalOpacity;
            if (dragSource != null)
            {
                originalOpacity = dragSource.Opacity;
                // Halves the source's opacity during the drag (1.0 becomes 0.5); the saved value
                // is restored afterwards.
                dragSource.Opacity = originalOpacity * 0.5;
            }
            else
                originalOpacity = 1.0;
            inDragDop = true;
            // Blocks until the drop completes or is cancelled, and offers only the Move effect.
            System.Windows.DragDrop.DoDragDrop(dragSource as DependencyObject, data, DragDropEffects.Move);
            inDragDop = false;
            // Clears the press point so the next mouse move cannot start a second drag.
            beginDragPoint = null;

            // Removes this drag's adorners and discards the array, so later positioning calls
            // return early.
            if (adornerLayer != null && dragAdorners != null)
            {
                for (int i = 0; i < dragAdorners.Length; i++)
                {
                    adornerLayer.Remove(dragAdorners[i]);
                }
                dragAdorners = null;
            }
            if (dragSource != null)
            {
                dragSource.Opacity = originalOpacity;
            }
        }


        public void DragOver(UIElement target, DragEventArgs e)
        {
            if (ContainerType != null)
            {
                // Outside any ContainerType parent the drop is refused, but the adorners still
                // follow the cursor.
                DependencyObject obj = VisualTreeHelperEx.FindVisualParent((DependencyObject)e.OriginalSource, ContainerType);
                if (obj == null)
                {
                    e.Effects = DragDropEffects.None;
                    UpdateDragAdornerLocation(target, e.GetPosition(System.Windows.Application.Current.MainWindow));
                    return;
                }
            }

            // Only data tagged with this helper's format is accepted, and Handled is set only in
            // that case.
            if (e.Data.GetDataPresent(format.Name))
            {
                e.Effects = DragDropEffects.Move;
                e.Handled = true;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            UpdateDragAdornerLocation(target, e.GetPosition(System.Windows.Application.Current.MainWindow));
        }

        public void DragEnter(UIElement target, DragEventArgs e)
        {
            // Runs the accept check and adorner positioning first, then makes the adorners visible
            // over this target.
            DragOver(target, e);
            if (dragAdorners != null)
            {
                for (int i = 0; i < dragAdorners.Length; i++)
                {
                    dragAdorners[i].Visibility = Visibility.Visible;
                }
            }
        }
        public void DragLeave(UIElement target, DragEventArgs e)
        {
            // The adorners stay hidden until the next DragEnter.
            DragOver(target, e);
            if (dragAdorners != null)
            {
                for (int i = 0; i < dragAdorners.Length; i++)
                {
                    dragAdorners[i].Visibility = Visibility.Hidden;
                }
            }
        }
        public object Drop(DragEventArgs e)
        {
            // Clears the press point whatever the outcome, so nothing stays armed after a drop.
            beginDragPoint = null;

            // Refuses the drop unless Move is allowed and the payload carries this format; a null
            // return then means nothing was dropped.
            if ((e.AllowedEffects & DragDropEffects.Move) != DragDropEffects.Move || !e.Data.GetDataPresent(FormatIdentifier))
            {
                e.Effects = DragDropEffects.None;
                return null;
            }
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
            // The caller receives the stored object and performs the actual move.
            return e.Data.GetData(FormatIdentifier);
        }
    }
}

/*
 * A Track for sliders that can host two extra thumbs marking a selection range, in addition to the
 * standard decrease button, thumb and increase button. Assigning SelectionStartThumb or
 * SelectionEndThumb inserts the thumb into the track's non-public visual-children array through
 * UpdateComponent and binds its visibility to IsSelectionRangeEnabled. ArrangeOverride re-creates
 * the base track layout, reaching non-public base members by reflection, then calls
 * ArrangeOverrideLocal to place the markers from SelectionStart and SelectionEnd. Dragging a
 * marker converts the pixel delta to a value, snaps and clamps it, and writes it to the templated
 * Slider's selection.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Extended Track Class with additional features like indicator thumbs or selection range marker.
    /// </summary>
	public class ExtendedTrack : Track
	{
        /// <summary>
		/// Determens if the indicator thumb should be visible or not.
		/// </summary>
        public static readonly DependencyProperty IsSelectionRangeEnabledProperty =
            DependencyProperty.Register("IsSelectionRangeEnabled", typeof(bool), typeof(ExtendedTrack),
                                        new FrameworkPropertyMetadata(false));
        /// <summary>
		/// Internal usage for the position of the marker.
		/// </summary>
        public static readonly DependencyProperty SelectionStartProperty =
            DependencyProperty.Register("SelectionStart", typeof(double), typeof(ExtendedTrack),
                                        new FrameworkPropertyMetadata(0.0,
                                                                      FrameworkPropertyMetadataOptions.
                                                                          AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.
                                                                          BindsTwoWayByDefault));
        /// <summary>
		/// Internal usage for the position of the marker.
		/// </summary>
        public static readonly DependencyProperty SelectionEndProperty =
            DependencyProperty.Register("SelectionEnd", typeof(double), typeof(ExtendedTrack),
                                        new FrameworkPropertyMetadata(0.0,
                                                                      FrameworkPropertyMetadataOptions.
                                                                          AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.
                                                                          BindsTwoWayByDefault));
		#region fields
		/// <summary>
		/// Backing fields for the marker thumbs. Only the property setters assign them, which keeps
		/// the event wiring and the visual-children array in step.
		/// </summary>
		private Thumb selectionStartThumb;
		private Thumb selectionEndThumb;
		#endregion
        #region properties
        /// <summary>
		/// Determens if the indicator thumb should be visible or not.
		/// </summary>
        public bool IsSelectionRangeEnabled
        {
            get { return (bool)GetValue(IsSelectionRangeEnabledProperty); }
            set { SetValue(IsSelectionRangeEnabledProperty, value); }
        }
        /// <summary>
		/// Internal usage for the position of the marker.
		/// </summary>
        public double SelectionStart
        {
            get { return (double)GetValue(SelectionStartProperty); }
            set { SetValue(SelectionStartProperty, value); }
        }
        /// <summary>
		/// Internal usage for the position of the marker.
		/// </summary>
        public double SelectionEnd
        {
            get { return (double)GetValue(SelectionEndProperty); }
            set { SetValue(SelectionEndProperty, value); }
        }

        /// <summary>
        /// Thumb which indicates the active selection.
        /// </summary>
        public Thumb SelectionStartThumb
        {
            get
            {
                return selectionStartThumb;
            }
            // Order matters here. The DragDelta handler is first detached from the old thumb.
            // UpdateComponent then swaps the visual child while the field still holds the old
            // thumb. Only after that is the field replaced and the new thumb wired. Assigning null
            // detaches the old thumb and wires nothing new.
            set
            {
                if (selectionStartThumb != null)
                    selectionStartThumb.DragDelta -= selectionStartThumb_DragDelta;
                UpdateComponent(selectionStartThumb, value);
                selectionStartThumb = value;
                if (selectionStartThumb != null)
                {
                    // The marker's Visibility follows IsSelectionRangeEnabled through
                    // BoolToVisibilityCollapsedConverter, and ArrangeOverrideLocal skips any
                    // marker that is not Visible.
                    var b = new Binding();
                    b.Path = new PropertyPath(IsSelectionRangeEnabledProperty);
                    b.Source = this;
                    b.Converter = new BoolToVisibilityCollapsedConverter();
                    BindingOperations.SetBinding(selectionStartThumb, VisibilityProperty, b);
                    selectionStartThumb.DragDelta += selectionStartThumb_DragDelta;
                }
            }
        }
        /// <summary>
        /// Thumb which indicates the active selection.
        /// </summary>
        public Thumb SelectionEndThumb
        {
            get
            {
                return selectionEndThumb;
            }
            // Same sequence as SelectionStartThumb, applied to the end marker.
            set
            {
                if (selectionEndThumb != null)
                    selectionEndThumb.DragDelta -= selectionEndThumb_DragDelta;
                UpdateComponent(selectionEndThumb, value);
                selectionEndThumb = value;
                if (selectionEndThumb != null)
                {
                    var b = new Binding();
                    b.Path = new PropertyPath(IsSelectionRangeEnabledProperty);
                    b.Source = this;
                    b.Converter = new BoolToVisibilityCollapsedConverter();
                    BindingOperations.SetBinding(selectionEndThumb, VisibilityProperty, b);
                    selectionEndThumb.DragDelta += selectionEndThumb_DragDelta;
                }
            }
        }
        #endregion
        #region node position and values

        /// <summary>
        /// Ckecks that the value is in correct range and not default.
        /// </summary>
        /// <param name="defaultValue">Old value of the node.</param>
        /// <param name="value">Intend value for the node.</param>
        /// <returns></returns>
        private double UpdateValue(double defaultValue, double value)
        {
            // SnapToTick applies the templated Slider's tick rules. If the snapped value equals
            // the current one, the current value is returned untouched; otherwise the snapped
            // value is clamped to Minimum..Maximum. Example with Minimum 0, Maximum 100 and no
            // snapping: 104.3 becomes 100, -2 becomes 0, and 40.5 stays 40.5.
            double newValue = SnapToTick(value);
            return newValue != defaultValue ? Math.Max(Minimum, Math.Min(Maximum, newValue)) : defaultValue;
        }

        /// <summary>
        /// Moves the start marker by the drag distance. The OriginalSource check ignores drag
        /// events that did not come from this marker thumb. ValueFromDistance turns the pixel
        /// change into a value change on the track's scale, which is added to the track's
        /// SelectionStart. The result is written only to the templated Slider, so with no Slider
        /// parent a drag changes nothing.
        /// </summary>
        void selectionStartThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var thumb = e.OriginalSource as Thumb;
            if (thumb != SelectionStartThumb)
                return;
            double newValue = SelectionStart + ValueFromDistance(e.HorizontalChange, e.VerticalChange);
            var slider = TemplatedParent as Slider;
            if (slider != null)
            {
                newValue = UpdateValue(slider.SelectionStart, newValue);
                slider.SelectionStart = newValue;
            }
        }

        /// <summary>
        /// Same as the start handler, applied to SelectionEnd.
        /// </summary>
        void selectionEndThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var thumb = e.OriginalSource as Thumb;
            if (thumb != SelectionEndThumb)
                return;
            double newValue = SelectionEnd + ValueFromDistance(e.HorizontalChange, e.VerticalChange);
            var slider = TemplatedParent as Slider;
            if (slider != null)
            {
                newValue = UpdateValue(slider.SelectionEnd, newValue);
                slider.SelectionEnd = newValue;
            }
        }
        #endregion
        #region local Arrange
        /// <summary>
        /// Arranges the additional thumbs.
        /// </summary>
        /// <param name="thumbSize">Size of the Thumb, holds the correct size.</param>
        internal void ArrangeOverrideLocal(Size thumbSize)
        {
            // Placement uses widths and x offsets only. Each visible marker is placed at an x
            // offset from the left edge and at y 0. It is sized like the main thumb, because
            // thumbSize is the Rect size that ArrangeOverride just used for that thumb.
            if (SelectionStartThumb != null && SelectionStartThumb.Visibility == Visibility.Visible)
            {
                var trackSizes = new Size(0.0, 0.0);
                var thumbSizes = new Size(0.0, 0.0);

                trackSizes = RenderSize;
                thumbSizes = Thumb != null ? Thumb.RenderSize : new Size(0.0, 0.0);

                var delta = Maximum - Minimum;
                double num2;
                // This computes pixels per value unit: the track width minus the main thumb width,
                // spread over Maximum - Minimum. A zero range, or a thumb as wide as the track,
                // gives 0, which puts the markers at x 0 instead of dividing by zero.
                if (DoubleUtil.AreClose(delta, 0.0) || DoubleUtil.AreClose(trackSizes.Width, thumbSizes.Width))
                {
                    num2 = 0.0;
                }
                else
                {
                    num2 = Math.Max(0.0, (trackSizes.Width - thumbSizes.Width) / delta);
                }
                // Example: a track 210 wide, a thumb 10 wide and a range of 0..100 give 2 pixels
                // per unit, so SelectionStart 25 puts the start marker at x 50. A SelectionStart
                // below Minimum is held at x 0.
                var num3 = Math.Max(SelectionStart - Minimum, 0.0) * num2;
                SelectionStartThumb.Arrange(new Rect(new Point(num3, 0.0), thumbSize));
            }

            if (SelectionEndThumb != null && SelectionEndThumb.Visibility == Visibility.Visible)
            {
                var trackSizes = new Size(0.0, 0.0);
                var thumbSizes = new Size(0.0, 0.0);

                trackSizes = RenderSize;
                thumbSizes = Thumb != null ? Thumb.RenderSize : new Size(0.0, 0.0);

                var delta = Maximum - Minimum;
                double num2;
                if (DoubleUtil.AreClose(delta, 0.0) || DoubleUtil.AreClose(trackSizes.Width, thumbSizes.Width))
                {
                    num2 = 0.0;
                }
                else
                {
                    num2 = Math.Max(0.0, (trackSizes.Width - thumbSizes.Width) / delta);
                }
                var num3 = Math.Max(SelectionStart - Minimum, 0.0) * num2;
                // The end offset is the start offset plus the selection length, scaled. With the
                // numbers above and SelectionEnd 60, it is 50 + 35 * 2 = 120.
                var num4 = num3 + ((SelectionEnd - SelectionStart) * num2);
                SelectionEndThumb.Arrange(new Rect(new Point(num4, 0.0), thumbSize));
            }
        }
        #endregion
        #region arrange

        /// <summary>
        /// Re-implements the base track layout so the marker thumbs can be arranged in the same
        /// pass. A NaN ViewportSize uses the base slider length computation; any other value uses
        /// the scroll bar computation below.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            double decreaseButtonLength, thumbLength, increaseButtonLength;
            bool isVertical = Orientation == Orientation.Vertical;
            // Math.Max passes NaN through, so a NaN ViewportSize still reaches the slider branch.
            double viewportSize = Math.Max(0.0, ViewportSize);
            if (double.IsNaN(viewportSize))
            {
                ComputeSliderLengths1(arrangeSize, isVertical, out decreaseButtonLength, out thumbLength, out increaseButtonLength);
            }
            else
            {
                // When the scroll bar computation finds no range, or a thumb longer than the
                // track, it has already collapsed the track. Nothing is arranged in that case,
                // markers included.
                if (!ComputeScrollBarLengths(arrangeSize, viewportSize, isVertical, out decreaseButtonLength, out thumbLength, out increaseButtonLength))
                {
                    return arrangeSize;
                }
            }
            var point = new Point();
            Size size = arrangeSize;
            bool flag2 = IsDirectionReversed;
            // Vertical tracks put the increase button on top unless IsDirectionReversed is set, so
            // that values grow upward. The thumb sits between the two buttons either way.
            if (isVertical)
            {
                CoerceLength(ref decreaseButtonLength, arrangeSize.Height);
                CoerceLength(ref increaseButtonLength, arrangeSize.Height);
                CoerceLength(ref thumbLength, arrangeSize.Height);
                point.Y = flag2 ? (decreaseButtonLength + thumbLength) : 0.0;
                size.Height = increaseButtonLength;
                if (IncreaseRepeatButton != null)
                {
                    IncreaseRepeatButton.Arrange(new Rect(point, size));
                }
                point.Y = flag2 ? 0.0 : (increaseButtonLength + thumbLength);
                size.Height = decreaseButtonLength;
                if (DecreaseRepeatButton != null)
                {
                    DecreaseRepeatButton.Arrange(new Rect(point, size));
                }
                point.Y = flag2 ? decreaseButtonLength : increaseButtonLength;
                size.Height = thumbLength;
                if (Thumb != null)
                {
                    Thumb.Arrange(new Rect(point, size));
                }
                // The thumb centre offset is stored in the base track through reflection, and then
                // the markers are arranged with the thumb's size.
                SetThumbCenterOffset(point.Y + (thumbLength * 0.5));
                ArrangeOverrideLocal(size);
                return arrangeSize;
            }
            CoerceLength(ref decreaseButtonLength, arrangeSize.Width);
            CoerceLength(ref increaseButtonLength, arrangeSize.Width);
            CoerceLength(ref thumbLength, arrangeSize.Width);
            // Horizontal example without reversal: width 200, decrease 80, thumb 10 and increase
            // 110 put the decrease button at 0, the thumb at 80, the increase button at 90 and the
            // centre offset at 85. When reversed, the increase button starts at 0, the thumb at
            // 110 and the decrease button at 120.
            point.X = flag2 ? (increaseButtonLength + thumbLength) : 0.0;
            size.Width = decreaseButtonLength;
            if (DecreaseRepeatButton != null)
            {
                DecreaseRepeatButton.Arrange(new Rect(point, size));
            }
            point.X = flag2 ? 0.0 : (decreaseButtonLength + thumbLength);
            size.Width = increaseButtonLength;
            if (IncreaseRepeatButton != null)
            {
                IncreaseRepeatButton.Arrange(new Rect(point, size));
            }
            point.X = flag2 ? increaseButtonLength : decreaseButtonLength;
            size.Width = thumbLength;
            if (Thumb != null)
            {
                Thumb.Arrange(new Rect(point, size));
            }
            SetThumbCenterOffset(point.X + (thumbLength * 0.5));
            ArrangeOverrideLocal(size);
            return arrangeSize;
        }

        /// <summary>
        /// Counts filled slots in the children array, starting from the front. An empty slot 0
        /// means 0 and an empty slot 1 means 1; otherwise the highest filled slot among 4, 3 and 2
        /// decides, and the answer is 2 if none of them is filled. The length checks let a shorter
        /// array be counted too. Example: three base parts plus the start marker give 4.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                var children = GetVisualChildren();
                if (children == null || children[0] == null)
                {
                    return 0;
                }
                if (children[1] == null)
                {
                    return 1;
                }
                if ((children.Length >= 5) && (GetVisualChildren()[4] != null))
                {
                    return 5;
                }
                if ((children.Length >= 4) && (GetVisualChildren()[3] != null))
                {
                    return 4;
                }
                if (GetVisualChildren()[2] != null)
                {
                    return 3;
                }
                return 2;
            }
        }
        /// <summary>
        /// Scroll bar case. The thumb length is proportional to the viewport's share of range plus
        /// viewport. It is then raised to the thumb's minimum size and to at least half a system
        /// scroll-bar button. When the range is not positive or the thumb would overflow the track,
        /// the method collapses the track, clears the base offset and density, and returns false.
        /// </summary>
        private bool ComputeScrollBarLengths(Size arrangeSize, double viewportSize, bool isVertical, out double decreaseButtonLength, out double thumbLength, out double increaseButtonLength)
        {
            double trackLength, halfButtonLength;
            double min = Minimum;
            double val = Math.Max(0.0, Maximum - min);
            double val2 = Math.Min(val, Value - min);
            // val is the range and is never negative. val2 is the value's offset from Minimum,
            // capped at the range. num6 is the range plus the viewport.
            double num6 = Math.Max(0.0, val) + viewportSize;
            if (isVertical)
            {
                trackLength = arrangeSize.Height;
                var resource = TryFindResource(SystemParameters.VerticalScrollBarButtonHeightKey);
                double num2 = (resource is double) ? ((double)resource) : SystemParameters.VerticalScrollBarButtonHeight;
                // A button size found as a resource overrides the system setting. Half of it,
                // floored, is the smallest thumb length allowed.
                halfButtonLength = Math.Floor((double)(num2 * 0.5));
            }
            else
            {
                trackLength = arrangeSize.Width;
                var resource = TryFindResource(SystemParameters.HorizontalScrollBarButtonWidthKey);
                double num3 = (resource is double) ? ((double)resource) : SystemParameters.HorizontalScrollBarButtonWidth;
                halfButtonLength = Math.Floor((double)(num3 * 0.5));
            }
            // Example: a length of 300, a range of 0..100 and a viewport of 50 give 300 * 50 / 150
            // = 100.
            thumbLength = (trackLength * viewportSize) / num6;
            CoerceLength(ref thumbLength, trackLength);
            if (Thumb != null)
            {
                double num4 = 0.0;
                if (isVertical)
                {
                    num4 = Thumb.MinHeight;
                }
                else
                {
                    num4 = Thumb.MinWidth;
                }
                if (thumbLength < num4)
                {
                    thumbLength = num4;
                }
            }
            thumbLength = Math.Max(halfButtonLength, thumbLength);
            bool flag = DoubleUtil.LessThanOrClose(val, 0.0);
            bool flag2 = thumbLength > trackLength;
            // A Hidden track stays Hidden; any other state becomes Collapsed.
            if (flag || flag2)
            {
                if (Visibility != Visibility.Hidden)
                {
                    Visibility = Visibility.Collapsed;
                }
                SetThumbCenterOffset(double.NaN);
                SetTDensity(double.NaN);
                decreaseButtonLength = 0.0;
                increaseButtonLength = 0.0;
                return false;
            }
            if (Visibility != Visibility.Visible)
            {
                Visibility = Visibility.Visible;
            }
            double num5 = trackLength - thumbLength;
            // val is positive here, since a non-positive range has already returned above.
            // Continuing the example with Value 40, 200 pixels remain: decrease gets 200 * 40 /
            // 100 = 80 and increase gets 120. A Value below Minimum gives a negative length, which
            // CoerceLength turns into 0.
            decreaseButtonLength = (num5 * val2) / val;
            CoerceLength(ref decreaseButtonLength, num5);
            increaseButtonLength = num5 - decreaseButtonLength;
            CoerceLength(ref increaseButtonLength, num5);
            // Density is value units per free pixel: 100 / 200 = 0.5 in the example.
            SetTDensity(val / num5);
            return true;
        }
        #endregion
        #region update internal component field
        /// <summary>
        /// Replaces oldValue with newValue in the base track's non-public visual-children array and
        /// in the visual tree. The array is reallocated to five slots on every swap, so the two
        /// markers fit beside the three base parts; a missing array starts empty. newValue lands in
        /// the first empty slot the scan reaches, for example the fourth slot for the first marker
        /// when three base parts are present.
        /// </summary>
        internal void UpdateComponent(Control oldValue, Control newValue)
        {
            if (oldValue != newValue)
            {
                if (GetVisualChildren() == null)
                {
                    SetVisualChildren(new Visual[5]);
                }
                else
                {
                    var visualChildren = new Visual[5];
                    GetVisualChildren().CopyTo(visualChildren, 0);
                    SetVisualChildren(visualChildren);
                }
                if (oldValue != null)
                {
                        // RemoveVisualChild only unlinks the visual from the tree; the array entry
                        // is handled by the scan below.
                        RemoveVisualChild(oldValue);
                }
                int index = 0;
                while (index < 5)
                {
                    if (GetVisualChildren()[index] == null)
                        break;
                    if (GetVisualChildren()[index] == oldValue)
                    {
                        while (index < 4 && GetVisualChildren()[index + 1] != null)
                        {
                            GetVisualChildren()[index] = GetVisualChildren()[index + 1];
                            index++;
                        }
                        GetVisualChildren()[index] = null;
                        break;
                    }
                    else
                        index++;
                }
                GetVisualChildren()[index] = newValue;

                AddVisualChild(newValue);
                // Layout is invalidated so that the new part is measured and placed on the next
                // layout pass.
                InvalidateMeasure();
                InvalidateArrange();
            }
        }
        #endregion
        #region set reflective property/method info
        /// <summary>
        /// Reflection handles, looked up on first use and cached per instance. If a lookup fails,
        /// the field stays null and the lookup is repeated on the next call.
        /// </summary>
        internal MethodInfo computeSliderLengthsMethodeInfo;
        internal MethodInfo snapToTickMethodeInfo;
        internal PropertyInfo thumbCenterOffsetPropertyInfo;
        internal PropertyInfo densityPropertyInfo;
        internal FieldInfo getVisualChildrenPropertyInfo;
        internal FieldInfo setVisualChildrenPropertyInfo;

        /// <summary>
        /// Calls the base type's non-public ComputeSliderLengths through reflection. If the method
        /// cannot be found, all three lengths stay 0.
        /// </summary>
        internal void ComputeSliderLengths1(Size arrangeSize, bool isVertical, out double decreaseButtonLength, out double thumbLength, out double increaseButtonLength)
        {
            decreaseButtonLength = 0.0;
            thumbLength = 0.0;
            increaseButtonLength = 0.0;
            if (computeSliderLengthsMethodeInfo == null)
            {
                Type type = this.GetType().BaseType;
                if (type == null)
                    return;
                computeSliderLengthsMethodeInfo = type.GetMethod("ComputeSliderLengths", BindingFlags.NonPublic | BindingFlags.Instance);
                if (computeSliderLengthsMethodeInfo == null)
                    return;
            }
            // The out arguments are passed as array entries. Invoke writes their results back into
            // the same entries, which are read out afterwards.
            Object[] paramaterList = new Object[] { arrangeSize, isVertical, decreaseButtonLength, thumbLength, increaseButtonLength };
            computeSliderLengthsMethodeInfo.Invoke(this, paramaterList);
            decreaseButtonLength = (double)paramaterList[2];
            thumbLength = (double)paramaterList[3];
            increaseButtonLength = (double)paramaterList[4];
        }

        /// <summary>
        /// The lookup is done on Slider, but the call needs the templated Slider instance. Without
        /// that instance, or if the method is missing, the value is returned unsnapped.
        /// </summary>
        internal double SnapToTick(double value)
        {
            if(snapToTickMethodeInfo == null)
        	{
        		Type type = typeof (Slider);
	            if (type == null)
    	            return value;
        	    snapToTickMethodeInfo = type.GetMethod("SnapToTick", BindingFlags.NonPublic | BindingFlags.Instance);
	            if (snapToTickMethodeInfo == null)
    	            return value;
        	}
            var slider = TemplatedParent as Slider;
            if(slider == null)
                return value;
            return (double)snapToTickMethodeInfo.Invoke(slider, new object[] { value });
        }

        /// <summary>
        /// Writes the base track's non-public ThumbCenterOffset through reflection, and does
        /// nothing if the property is not found.
        /// </summary>
        internal void SetThumbCenterOffset(double value)
        {
            if(thumbCenterOffsetPropertyInfo == null)
            {
                Type type = this.GetType().BaseType;
                if (type == null)
                    return;
                thumbCenterOffsetPropertyInfo = type.GetProperty("ThumbCenterOffset", BindingFlags.NonPublic | BindingFlags.Instance);
                if (thumbCenterOffsetPropertyInfo == null)
                    return;
            }
            thumbCenterOffsetPropertyInfo.SetValue(this, value, null);
        }

        /// <summary>
        /// Same pattern for the non-public Density property. NaN is written here when the track
        /// collapses.
        /// </summary>
        internal void SetTDensity(double value)
        {
            if (densityPropertyInfo == null)
            {
                Type type = this.GetType().BaseType;
                if (type == null)
                    return;
                densityPropertyInfo = type.GetProperty("Density", BindingFlags.NonPublic | BindingFlags.Instance);
                if (densityPropertyInfo == null)
                    return;
            }
            densityPropertyInfo.SetValue(this, value, null);
        }

        /// <summary>
        /// Reads the non-public _visualChildren field of the base type. Returns null if the field
        /// is missing or holds no array yet.
        /// </summary>
        internal Visual[] GetVisualChildren()
        {
            if (getVisualChildrenPropertyInfo == null)
            {
                Type type = this.GetType().BaseType;
                if (type == null)
                    return null;
                    getVisualChildrenPropertyInfo = type.GetField("_visualChildren", BindingFlags.NonPublic | BindingFlags.Instance);
                if (getVisualChildrenPropertyInfo == null)
                    return null;
            }
            return (Visual[])getVisualChildrenPropertyInfo.GetValue(this);
        }

        /// <summary>
        /// Replaces the whole _visualChildren field. Does nothing if the field is not found.
        /// </summary>
        internal void SetVisualChildren(Visual[] _visualChildren)
        {
            if (setVisualChildrenPropertyInfo == null)
            {
                Type type = this.GetType().BaseType;
                if (type == null)
                    return;
                setVisualChildrenPropertyInfo = type.GetField("_visualChildren", BindingFlags.NonPublic | BindingFlags.Instance);
                if (setVisualChildrenPropertyInfo == null)
                    return;
            }
            setVisualChildrenPropertyInfo.SetValue(this, _visualChildren);
        }
		#endregion
        #region Copies of private functions
        /// <summary>
        /// Modifies a ComponentLength to ensure invariants.
        /// If componentLength is less than 0, then it is set to 0.0.  If it is greater than trackLength, or it is PositiveInfinity, then it is set to trackLength.
        /// </summary>
        /// <param name="componentLength">
        /// A component length to be verified (either Thumb, decrease button area, or increase button area).
        /// </param>
        /// <param name="trackLength">Total length of the track.</param>
        internal static void CoerceLength(ref double componentLength, double trackLength)
        {
            // NaN fails the negative test and is caught by the second branch. Examples with a
            // track length of 200: -5 becomes 0, 250 or positive infinity becomes 200, NaN becomes
            // 200, and 120 stays 120.
            if (componentLength < 0.0)
            {
                componentLength = 0.0;
            }
            else if (componentLength > trackLength || Double.IsNaN(componentLength))
            {
                componentLength = trackLength;
            }
        }

        #endregion
    }
}

/*
 * Hosts tool windows grouped in ObbevikToolGroup items and, when AutoSizeMode is on, collapses windows
 * until the summed content height fits the area's ActualHeight. On Loaded it subscribes to each
 * window's ToolWindowSizeChanged. A size change, or a call to the caption-click handler,
 * re-measures the content; if the content grew, CheckAreaSizeToSmall calls CloseOneWindow
 * repeatedly, each time picking the uncollapsed, unselected window with the smallest
 * LastFocusTime. The fields lastHeight and inSizeChanged carry state between these calls.
 * Drag-and-drop events are only marked and forwarded to a parent ObbevikToolAreaContainer.
 */
using System;

using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public partial class ObbevikToolArea : ItemsControl
    {
        /// <summary>
        /// Dependency Property für Visibility des Grids
        /// </summary>
        public static readonly DependencyProperty frameGridVisibilityProperty =
                DependencyProperty.Register("FrameGridVisibility", typeof(Visibility), typeof(ObbevikToolArea),
                new PropertyMetadata(Visibility.Hidden));

        /// <summary>
        /// Dependency Property for Automatic Sizing of the area
        /// If a window wants to open in the area and there isn't enough space to display it
        /// the window opened before will be closed
        /// </summary>
        public static readonly DependencyProperty AutoSizeModeProperty =
                DependencyProperty.Register("AutoSizeMode", typeof(bool), typeof(ObbevikToolArea),
                new PropertyMetadata(false));

        public long PanelIndex;

        /// <summary>
        /// Re-entrancy guard: while true, CheckAreaSizeToSmall returns at once, so size
        /// notifications raised by collapsing a window inside the shrink loop do not start a nested
        /// pass.
        /// </summary>
        private bool inSizeChanged = false;

        /// <summary>
        /// Summed content height seen at the previous size notification, compared with the new sum
        /// so that only growth triggers collapsing; it starts at 0, so the first notification with
        /// any content counts as growth.
        /// </summary>
        private double lastHeight;

        /// <summary>
        /// Dependency Property FixedContentProperty
        /// </summary>
        public static readonly DependencyProperty FixedContentProperty = DependencyProperty.Register("FixedContent", typeof(object), typeof(ObbevikToolArea));

        /// <summary>
        /// Description of the FixedContentProperty.
        /// </summary>
        public object FixedContent
        {
            get
            {
                return GetValue(FixedContentProperty);
            }

            set
            {
                SetValue(FixedContentProperty, value);
                // Only assignments through this wrapper reach this step: a FrameworkElement value
                // is made a drop target so it can receive drops like the rest of the area.
                if (value is FrameworkElement)
                {
                    (value as FrameworkElement).AllowDrop = true;
                }
            }
        }

        #region properties
        /// <summary>
        /// When false (the default), both size-change handlers return immediately and nothing is
        /// ever collapsed.
        /// </summary>
        public bool AutoSizeMode
        {
            get
            {
                return (bool)GetValue(AutoSizeModeProperty);
            }

            set
            {
                SetValue(AutoSizeModeProperty, value);
            }
        }

        public Visibility FrameGridVisibility
        {
            get
            {
                return (Visibility)GetValue(frameGridVisibilityProperty);
            }

            set
            {
                SetValue(frameGridVisibilityProperty, value);
            }
        }
        #endregion

        #region constructor
        public ObbevikToolArea()
        {
            InitializeComponent();
            Unloaded += OnToolAreaUnloaded;
        }
        #endregion

        #region dragDrop
        /// <summary>
        /// Called when a window is droped in the area. Informs the parent ObbevikToolAreaContainer of drop
        /// (Throughs the event to the parent)
        /// </summary>
        /// <param name="sender">who raised the drop event?</param>
        /// <param name="e">passed like routed</param>
        public void OnDrop(object sender, DragEventArgs e)
        {
            // Marking the event handled stops it from bubbling past the area, and Move tells the
            // drag source that the item is moved rather than copied.
            e.Handled = true;
            e.Effects = DragDropEffects.Move;

            // Forwarding happens only when the logical parent is a ObbevikToolAreaContainer; otherwise
            // the drop ends here.
            if (Parent is ObbevikToolAreaContainer)
            {
                (Parent as ObbevikToolAreaContainer).OnDropObbevikToolArea(sender, e, true);
            }
        }

        /// <summary>
        /// A ObbevikToolWindow has entered the area with drag & drop
        /// </summary>
        public void OnDragEnter(object sender, DragEventArgs e)
        {
            if (Parent is ObbevikToolAreaContainer)
            {
                (Parent as ObbevikToolAreaContainer).OnDragEnterObbevikToolArea(sender, e);
            }
        }

        /// <summary>
        /// A ObbevikToolWindow has left the area with drag & drop
        /// </summary>
        public void OnDragLeave(object sender, DragEventArgs e)
        {
            if (Parent is ObbevikToolAreaContainer && Parent != null)
            {
                (Parent as ObbevikToolAreaContainer).OnDragLeaveObbevikToolArea(sender, e);
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// Subscribes the needed events for ObbevikToolArea functionality
        /// </summary>
        /// <param name="sender">passed by event</param>
        /// <param name="e">passed by event</param>
        private void OnToolAreaLoaded(object sender, RoutedEventArgs e)
        {
            // Hooks run once per Loaded event; windows added to groups after that point are not
            // subscribed by this call.
            ConnectToToolWindows();
        }

        private void ConnectToToolWindows()
        {
            // Items are enumerated as UIElement, so every item must be a UIElement or the cast
            // throws; only ObbevikToolWindow children of ObbevikToolGroup items get the handler.
            foreach (UIElement element in Items)
            {
                if (element is ObbevikToolGroup)
                {
                    foreach (UIElement element2 in (element as ObbevikToolGroup).Children)
                    {
                        if (element2 is ObbevikToolWindow)
                        {
                            (element2 as ObbevikToolWindow).ToolWindowSizeChanged -= OnToolWindowSizeChanged;
                            (element2 as ObbevikToolWindow).ToolWindowSizeChanged += OnToolWindowSizeChanged;
                        }
                    }
                }
            }
        }

        private void OnToolAreaUnloaded(object sender, RoutedEventArgs e)
        {
            foreach (UIElement element in Items)
            {
                if (element is ObbevikToolGroup)
                {
                    foreach (UIElement element2 in (element as ObbevikToolGroup).Children)
                    {
                        if (element2 is ObbevikToolWindow)
                        {
                            (element2 as ObbevikToolWindow).ToolWindowSizeChanged -= OnToolWindowSizeChanged;
                        }
                    }
                }
            }
        }

        public void OnToolWindowSizeChanged(object sender, EventArgs e)
        {
            ObbevikToolWindow theSenderWindow = sender as ObbevikToolWindow;
            if (theSenderWindow != null && !Items.Contains(theSenderWindow.Parent))
            {
                theSenderWindow.ToolWindowSizeChanged -= OnToolWindowSizeChanged;
                return;
            }

            if (!AutoSizeMode)
            {
                return;
            }

            // Example: lastHeight 300 and a new sum of 420 means the content grew, so windows are
            // collapsed; a new sum of 250 is only recorded.
            double theResultHeight = MeasureCurrentHeight();

            // An unchanged sum means nothing to do and avoids rerunning the shrink loop for
            // repeated notifications.
            if (lastHeight == theResultHeight)
            {
                return;
            }

            // Equality was excluded above, so this branch runs only on growth, the only case that
            // can overflow the area.
            if (lastHeight <= MeasureCurrentHeight())
            {
                CheckAreaSizeToSmall(sender, false);
            }

            // Re-measured after collapsing so the stored value reflects the windows that
            // CheckAreaSizeToSmall has just closed.
            lastHeight = MeasureCurrentHeight();
        }

        /// <summary>
        /// Caption-click variant: there is no equality shortcut, and passing true lets windows
        /// placed before the clicked one be collapsed as well.
        /// </summary>
        public void OnToolWindowSizeChangedByCaptionClick(object sender, EventArgs e)
        {
            if (!AutoSizeMode)
            {
                return;
            }

            if (lastHeight <= MeasureCurrentHeight())
            {
                CheckAreaSizeToSmall(sender, true);
            }

            lastHeight = MeasureCurrentHeight();
        }

        /// <summary>
        /// Sums what is shown now. Each visible FrameworkElement item is counted: a ObbevikToolGroup
        /// contributes each child's height plus top and bottom margins, using MeasureCurrentHeight
        /// for a ObbevikToolWindow and ActualHeight for any other child, and other items add their
        /// ActualHeight plus margins. The children's own Visibility is not checked. Example:
        /// windows 100 and 80 high with margins of 2 and 2, plus fixed content 40, give 104 + 84 +
        /// 40 = 228.
        /// </summary>
        private double MeasureCurrentHeight()
        {
            double theHeight = 0;
            foreach (UIElement aElement in Items)
            {
                if (aElement is FrameworkElement)
                {
                    if (aElement.Visibility == Visibility.Visible)
                    {
                        if (aElement is ObbevikToolGroup)
                        {
                            foreach (UIElement innerElement in (aElement as ObbevikToolGroup).Children)
                            {
                                if (innerElement is ObbevikToolWindow)
                                {
                                    theHeight += (innerElement as ObbevikToolWindow).MeasureCurrentHeight() + (innerElement as ObbevikToolWindow).Margin.Top + (innerElement as ObbevikToolWindow).Margin.Bottom;
                                }
                                else
                                {
                                    // Non-window children of a group are cast to FrameworkElement,
                                    // so they must be FrameworkElements.
                                    theHeight += (innerElement as FrameworkElement).ActualHeight + (innerElement as FrameworkElement).Margin.Top + (innerElement as FrameworkElement).Margin.Bottom;
                                }
                            }

                            continue;
                        }

                        theHeight += (aElement as FrameworkElement).ActualHeight + (aElement as FrameworkElement).Margin.Top + (aElement as FrameworkElement).Margin.Bottom;
                    }
                }
            }

            // FixedContent adds only its ActualHeight, without margins, and must be a
            // FrameworkElement when set.
            if (FixedContent != null)
            {
                theHeight += (FixedContent as FrameworkElement).ActualHeight;
            }

            return theHeight;
        }

        /// <summary>
        /// Same sum as MeasureCurrentHeight, except that currentToolWindow is counted by
        /// MeasureFullHeight; this gives the height needed if that one window were shown in full
        /// while the others keep their current height.
        /// </summary>
        private double MeasureCurrentHeightWithChild(ObbevikToolWindow currentToolWindow)
        {
            double theHeight = 0;
            foreach (UIElement aElement in Items)
            {
                if (aElement.Visibility == Visibility.Visible)
                {
                    if (aElement is ObbevikToolGroup)
                    {

                        foreach (UIElement innerElement in (aElement as ObbevikToolGroup).Children)
                        {
                            if (innerElement is ObbevikToolWindow)
                            {
                                if (currentToolWindow != innerElement)
                                {
                                    theHeight += (innerElement as ObbevikToolWindow).MeasureCurrentHeight() + (innerElement as ObbevikToolWindow).Margin.Top + (innerElement as ObbevikToolWindow).Margin.Bottom;
                                }
                                else
                                {
                                    theHeight += (innerElement as ObbevikToolWindow).MeasureFullHeight() + (innerElement as ObbevikToolWindow).Margin.Top + (innerElement as ObbevikToolWindow).Margin.Bottom;
                                }
                            }
                            else
                            {
                                theHeight += (innerElement as FrameworkElement).ActualHeight + (innerElement as FrameworkElement).Margin.Top + (innerElement as FrameworkElement).Margin.Bottom;
                            }
                        }

                        continue;
                    }

                    theHeight += (aElement as FrameworkElement).ActualHeight + (aElement as FrameworkElement).Margin.Top + (aElement as FrameworkElement).Margin.Bottom;
                }
            }

            if (FixedContent != null)
            {
                theHeight += (FixedContent as FrameworkElement).ActualHeight;
            }

            return theHeight;
        }

        /// <summary>
        /// Collapses windows one at a time until the content fits ActualHeight or CloseOneWindow
        /// finds no candidate, in which case the content stays too tall. Example: ActualHeight 500
        /// and content 620; collapsing a window that takes 150 off the sum leaves 470, and the loop
        /// ends.
        /// </summary>
        private void CheckAreaSizeToSmall(object sender, bool byClickOnCaption)
        {
            if (inSizeChanged)
            {
                return;
            }

            inSizeChanged = true;

            // Each pass re-measures, because collapsing a window changes the sum by an amount this
            // method does not know in advance.
            while (MeasureCurrentHeight() > ActualHeight)
            {
                if (!CloseOneWindow(sender, byClickOnCaption))
                {
                    inSizeChanged = false;
                    return;
                }
            }

            inSizeChanged = false;
        }

        /// <summary>
        /// The first pass finds the sender's position in one numbering that runs across all group
        /// children of all groups, or -1 if the sender is not among them. The second pass keeps the
        /// window with the smallest LastFocusTime. Candidates must not be the sender, selected or
        /// already collapsed, and they must come after the sender unless byClickOnCaption is set.
        /// Ties keep the earliest window because the comparison is strict. Returns false when no
        /// window qualifies.
        /// </summary>
        private bool CloseOneWindow(object sender, bool byClickOnCaption)
        {
            long theSmallestFocusValue = Int64.MaxValue;
            ObbevikToolWindow theWindowForClosure = null;
            int theIndex = 0;
            int theCurrentElementIndex = -1;
            foreach (UIElement aElement in this.Items)
            {
                if (aElement is ObbevikToolGroup)
                {
                    foreach (UIElement innerElement in (aElement as ObbevikToolGroup).Children)
                    {
                        if (innerElement == sender)
                        {
                            theCurrentElementIndex = theIndex;
                            // break leaves only the inner loop; because the sender matches at most
                            // once, its recorded position cannot change afterwards.
                            break;
                        }
                        theIndex++;
                    }
                }
            }

            theIndex = 0;
            foreach (UIElement aElement in this.Items)
            {
                if (aElement is ObbevikToolGroup)
                {
                    foreach (UIElement innerElement in (aElement as ObbevikToolGroup).Children)
                    {
                        // The sender still takes a number so that positions here match those
                        // counted in the first pass.
                        if (innerElement == sender)
                        {
                            theIndex++;
                            continue;
                        }

                        if (innerElement is ObbevikToolWindow)
                        {
                            long theFocus = (innerElement as ObbevikToolWindow).LastFocusTime;
                            if (theFocus < theSmallestFocusValue)
                            {
                                if ((innerElement as ObbevikToolWindow).IsSelected() == false && (innerElement as ObbevikToolWindow).IsCollapsed == false)
                                {
                                    // Example: with the sender at position 2, a window at position
                                    // 1 qualifies only on a caption click, and one at position 3
                                    // always does.
                                    if (theIndex > theCurrentElementIndex || byClickOnCaption)
                                    {
                                        theWindowForClosure = innerElement as ObbevikToolWindow;
                                        theSmallestFocusValue = theFocus;
                                    }
                                }
                            }
                        }
                        theIndex++;
                    }
                }
            }

            if (theWindowForClosure != null)
            {
                // The guard is raised around the collapse so that notifications fired by setting
                // IsCollapsed return early in CheckAreaSizeToSmall; ClosedByToolArea is set on the
                // same window.
                inSizeChanged = true;
                theWindowForClosure.IsCollapsed = true;
                theWindowForClosure.ClosedByToolArea = true;
                inSizeChanged = false;
            }

            return theWindowForClosure != null;
        }

        #endregion
    }
}

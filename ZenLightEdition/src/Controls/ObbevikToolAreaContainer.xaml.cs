/*
 * Lays out tool areas side by side as fixed-width columns of a horizontal stack and lets tool
 * groups be moved between them. Dragging a group of this panel past the last column adds an empty
 * temporary column and hooks main-window drag handlers. Dropping on a column runs SortGroups,
 * which moves the group together with its neighbours in the Prev/Next chain, and then
 * RemoveTempToolArea deletes columns left empty. That chain and the PanelIndex values are rebuilt
 * by EnumToolAreas on every unlocked measure, and SortGroups depends on them. The static
 * lastNumberColumns carries the column count across unload and load so Width can animate from the
 * old count, and SaveColumns and ArrangeToolAreasAfterLoad store and restore each group's column
 * in the user profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Diagnostics;

using IxbeRia.Utilities;
using IxbeRia.App;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaktionslogik für ToolAreaContainer.xaml
    /// </summary>
    public partial class ObbevikToolAreaContainer : StackPanel
    {
        // Dependency properties for style changes
        public static readonly DependencyProperty AutoSizeModeProperty =
            DependencyProperty.Register("AutoSizeMode", typeof(bool), typeof(ObbevikToolAreaContainer));

        /// <summary>
        /// The extra empty column that exists while a drag is in progress, or null when there is
        /// none; ArrangeOverride always gives it a slot, OnDrop drops into it, and SortGroups
        /// forgets it before removing empty columns.
        /// </summary>
        ObbevikToolArea tempToolArea;

        /// <summary>
        /// Setting the property stores the value and then pushes it into every child area, asking
        /// each to recompute its size. The foreach casts require every child to be a ObbevikToolArea.
        /// Values written straight through SetValue skip this loop, because the registration has no
        /// change callback.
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

                // Each child gets the value just stored, read back through GetValue.
                foreach (ObbevikToolArea area in Children)
                {
                    area.AutoSizeMode = AutoSizeMode;
                    // A null sender with empty args makes each area run the same size
                    // recalculation a caption click starts.
                    area.OnToolWindowSizeChangedByCaptionClick(null, new EventArgs());
                }

                foreach (ObbevikToolArea area in Children)
                {
                    area.AutoSizeMode = AutoSizeMode;
                }
            }
        }

        /// <summary>
        /// Bound in XAML to Unchecked of the checkable Auto Size item; turning the check off
        /// switches every column out of automatic sizing through the property setter.
        /// </summary>
        protected void MenuItemUnchecked(object sender, RoutedEventArgs e)
        {
            AutoSizeMode = false;
        }

        /// <summary>
        /// Bound to Checked of the same item; routes through the setter so every column is resized
        /// at once.
        /// </summary>
        protected void MenuItemChecked(object sender, RoutedEventArgs e)
        {
            AutoSizeMode = true;
        }

        private void OnContextMenueLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes the first Loaded of the menu item force AutoSizeMode to false; later Loaded events
        /// only copy the current value into the check mark.
        /// </summary>
        bool autoSizeModeLoaded = false;
        private void OnMenueItemLoaded(object sender, EventArgs e)
        {
            if (!autoSizeModeLoaded)
            {
                autoSizeModeLoaded = true;
                AutoSizeMode = false;
            }
            // Changing IsChecked raises Checked or Unchecked, which calls the setter again with
            // the value it already holds.
            mi1.IsChecked = AutoSizeMode;
        }

        /// <summary>
        /// Has the signature of a property-changed callback and forwards the changed property's
        /// name, new value and old value to the instance's UpdateStyle.
        /// </summary>
        static void StyleChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ((ObbevikToolAreaContainer)d).UpdateStyle(e.Property.Name,
                e.NewValue, e.OldValue);
        }

        /// <summary>
        /// Acts only on the property name "AutoSize": it sets checkAutoSize so the next
        /// ArrangeOverride reruns the resize pass, and it copies AutoSizeMode into every child area
        /// now. Any other name changes nothing.
        /// </summary>
        void UpdateStyle(string PropertyName, object NewValue, object OldValue)
        {   
            if (PropertyName == "AutoSize")
            {
                checkAutoSize = true;
                foreach (ObbevikToolArea area in Children)
                {
                    area.AutoSizeMode = AutoSizeMode;                    
                }
            }
        }

        // Constructor
        public ObbevikToolAreaContainer()
        {   
            // Wires the XAML event handlers and the named elements cm1 and mi1.
            InitializeComponent();
        }

        /// <summary>
        /// Walks the columns left to right and links every ObbevikToolGroup into one doubly linked
        /// chain through Prev and Next, in display order across all columns. A group's PanelIndex
        /// becomes the child position of its column, and an area's PanelIndex becomes its count
        /// among areas. Example: columns A{g1,g2}, B{g3} give g1.Prev null, g1.Next g2, g2.Next g3,
        /// and PanelIndex 0, 0, 1.
        /// </summary>
        void EnumToolAreas()
        {
            long index = 0;
            long areaindex = 0;
            ObbevikToolGroup prev = null;
            ObbevikToolGroup old_prev = null;
            
            foreach (UIElement item in Children)
            {
                if (item is ObbevikToolArea)
                {
                    foreach (UIElement grp in (item as ObbevikToolArea).Items)
                    {
                        if (grp is ObbevikToolGroup)
                        { 
                            (grp as ObbevikToolGroup).Prev = prev;
                            prev = grp as ObbevikToolGroup;

                            // The first group has no predecessor to link forward from, so only its
                            // Prev (null) is set.
                            if (old_prev != null)
                            { 
                                old_prev.Next = prev;
                            }
                            old_prev = prev;
                                
                            prev.PanelIndex = index;
                        }
                    }
                    (item as ObbevikToolArea).PanelIndex = areaindex;
                    areaindex ++;
                }
                index++;
            }
            if (prev != null)
            {
                prev.Next = null;
            }
        }

        /// <summary>
        /// While true, MeasureOverride skips the children and reports the current Width, so the
        /// running Width animation decides the size. AddTempToolArea and RemoveTempToolArea set it,
        /// and the storyboards' Completed handlers clear it.
        /// </summary>
        bool lockArrange = false;

        // Measure the child elements of the StackPanel.
        protected override Size MeasureOverride(Size constraint)
        {
            // Locked measure returns early, so EnumToolAreas does not run and the chain keeps its
            // last values until the lock is released.
            if (lockArrange)
            {
                return new Size(Width, constraint.Height);
            }

            // Unlocked measure rebuilds the group chain first, so Prev, Next and PanelIndex are
            // current before any later drag or drop reads them.
            double width = 0;
            double height = 0;
            EnumToolAreas();
            // Reports the sum of the children's desired widths together with the full available
            // height.
            for (int i = 0; i < Children.Count; i++)
            {
                Children[i].Measure(constraint);
                width += Children[i].DesiredSize.Width;
                height += Children[i].DesiredSize.Height;
            }
            return new Size(width, constraint.Height);
        }

        public void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.GetPosition(this);
        }

        /// <summary>
        /// Moves a group into the given area; RemoveGroup true detaches it from its current area
        /// first.
        /// </summary>
        protected void DropToolGroup(ObbevikToolGroup o, ObbevikToolArea toolArea)
        {
            SortGroups(o, toolArea, true);
        }

        /// <summary>
        /// Handles a drop on the panel itself. It acts only when a temporary column exists and the
        /// dragged group sits in a column. The group is removed from that column here, given the
        /// temp column's PanelIndex and placed through OnDropObbevikToolArea with RemoveGroup false,
        /// because it is already detached. Effects stays None in every case.
        /// </summary>
        public void OnDrop(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;

            object rawData = e.Data.GetData(typeof(ObbevikToolGroup));
            
            if (rawData is ObbevikToolGroup)
            {
                if ((rawData as ObbevikToolGroup).Parent != null)
                {
                    if ((rawData as ObbevikToolGroup).Parent is ObbevikToolArea)
                    {
                        if (tempToolArea != null)
                        {
                            ((rawData as ObbevikToolGroup).Parent as ObbevikToolArea).Items.Remove(rawData as ObbevikToolGroup);
                            (rawData as ObbevikToolGroup).PanelIndex = tempToolArea.PanelIndex;
                            OnDropObbevikToolArea(tempToolArea, e, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The single source of the column width; arrange, both width animations and the temporary
        /// column all multiply by it, so changing it rescales all of them together.
        /// </summary>
        double CalcColumnWidth()
        {
            return 380;
        }

        /// <summary>
        /// Places each column that has items or fixed content, and the temp column, at a running x
        /// offset with the constant width. Other empty columns get no Arrange call and add no
        /// offset. Example: with width 380, columns [2 groups, empty, 1 group] land at x 0 and 380.
        /// Children must be ObbevikToolArea, because the last test casts without checking.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            double columnwidth = CalcColumnWidth();
            double width = 0;

            for (int i = 0; i < Children.Count; i++ )
            {
                UIElement element = Children[i];
                if (((element is ObbevikToolArea) && (element as ObbevikToolArea).Items.Count > 0) || 
                    (element == tempToolArea) || (element as ObbevikToolArea).FixedContent != null)
                {
                    element.Arrange(new Rect(width, 0, columnwidth, arrangeSize.Height));
                    // Width is written only when it differs, so a column that is already correct
                    // does not trigger another layout pass.
                    if ((element as ObbevikToolArea).Width != columnwidth)
                    {
                        (element as ObbevikToolArea).Width = columnwidth;
                    }
                    width += columnwidth;
                }
            }

            // A pending request from SortGroups or UpdateStyle reruns the resize pass once, after
            // the new contents are arranged; clearing the flag first keeps the passes that this
            // triggers from repeating it.
            if (checkAutoSize)
            {
                checkAutoSize = false;
                foreach (ObbevikToolArea area in Children)
                {
                    area.AutoSizeMode = AutoSizeMode;
                    area.OnToolWindowSizeChangedByCaptionClick(null, new EventArgs());
                }
            }

            return new Size(arrangeSize.Width, arrangeSize.Height);
        }

        bool inAnimation = false;

        /// <summary>
        /// Animates Width down after columns have been taken out of Children, from
        /// lastNumberColumns × width to Children.Count × width, with equal ease in and out.
        /// Example: 4 columns remembered and 3 now at width 380 give 1520 to 1140 over 1000 ms. A
        /// call with bAnimated false only clears inAnimation, and a call on an empty panel
        /// clears both flags.
        /// </summary>
        void RemoveColumn(long lColumnsToRemove, long lMaxColumnsToRemove, bool bAnimated, bool withOpacity)
        {
            // Zero removed columns leave every flag as it is.
            if (lColumnsToRemove == 0)
            {
                return;
            }

            if (bAnimated)
            {
                inAnimation = true;
            }
            else
            {
                inAnimation = false;
            }

            double factor = CalcParentScale();
            double blendfactor = (double)Children.Count / (double)(Children.Count + lMaxColumnsToRemove);

            if (Children.Count == 0)
            {
                inAnimation = false;
                lockArrange = false;
            }

            if (Children.Count > 0)
            {            
                double size = (Children.Count + lColumnsToRemove) * CalcColumnWidth() * factor;
                size *= blendfactor;
                
                if (bAnimated)
                {
                    DoubleAnimation animation = new DoubleAnimation();
                    
                    Storyboard storyboard = new Storyboard();
                    
                    // Each removed column adds one second, so removing 2 columns takes 2000 ms.
                    animation.Duration = new Duration(TimeSpan.FromMilliseconds(1000 * lColumnsToRemove));

                    Storyboard.SetTargetProperty(animation, new PropertyPath("Width"));
                    storyboard.Children.Add(animation);                        
                    animation.From = lastNumberColumns * CalcColumnWidth(); ;
                    animation.To = Children.Count * CalcColumnWidth();

                    if (animation != null)
                    {
                        animation.FillBehavior = FillBehavior.Stop;
                        animation.AccelerationRatio = 0.5;
                        animation.DecelerationRatio = 0.5;
                    }

                    // Clears the storyboard, releases the arrange lock and runs measure and
                    // arrange directly, so the columns match the final count. FillBehavior.Stop
                    // has already returned Width to its local value at this point.
                    storyboard.Completed += delegate(object senderB, EventArgs eB)
                    {      
                        storyboard.Children.Clear();
                        inAnimation = false;

                        lockArrange = false;
                        this.MeasureOverride(new Size(this.ActualWidth, this.ActualHeight));
                        this.ArrangeOverride(new Size(this.ActualWidth, this.ActualHeight));
                    };

                    // SnapshotAndReplace replaces any Width animation that is already running on
                    // this panel, and false makes the storyboard non-controllable.
                    storyboard.Begin(this, HandoffBehavior.SnapshotAndReplace, false);                    
                }
            }
        }

        /// <summary>
        /// Main-window preview drop handler added during a drag. A drop whose source is the temp
        /// column is left for that column's own handler; any other drop removes the empty columns,
        /// the temp column included, and forgets it.
        /// </summary>
        public void OnDropAll(object sender, DragEventArgs e)
        {
            System.Windows.DragDrop.RemovePreviewDropHandler(Application.Current.MainWindow, new DragEventHandler(OnDropAll));
            System.Windows.DragDrop.RemoveDragEnterHandler(Application.Current.MainWindow, new DragEventHandler(OnDragEnterAll));
            System.Windows.DragDrop.RemoveDragOverHandler(Application.Current.MainWindow, new DragEventHandler(OnDragOverAll));

            if (tempToolArea != null)
            {
                if (e.Source == tempToolArea)
                {
                    return;
                }
            }

            RemoveTempToolArea();
            tempToolArea = null;
        }

        /// <summary>
        /// Set by OnDragLeave when the pointer leaves inside the panel's band; the next main-window
        /// DragOver decides once whether to add a temp column.
        /// </summary>
        bool toolAreaToAdd = false;

        /// <summary>
        /// Adds the temp column only when the pointer is near the right edge of the last column and
        /// not above its top; either way the request is consumed. While the panel has no children
        /// the request stays pending.
        /// </summary>
        public void OnDragOverAll(object sender, DragEventArgs e)
        {
            if (toolAreaToAdd)
            {
                if (Children.Count == 0)
                {
                    return;
                }
                else
                {
                    UIElement lastChildElement = Children[Children.Count - 1];
                    Point position = e.GetPosition(lastChildElement);
                    // For a last column 380 wide, any X from 360 up and any non-negative Y
                    // qualify.
                    if (position.X >= (lastChildElement as FrameworkElement).ActualWidth - 20 && position.Y >= 0)
                    {
                        AddTempToolArea();
                    }
                }
                toolAreaToAdd = false;
            }
        }

        public void OnDragEnterAll(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Reacts only to groups dragged out of a column of this panel. If the pointer leaves
        /// inside the panel, right of its left edge and below a top margin, it hooks drop, enter
        /// and over handlers on the main window and arms toolAreaToAdd, so OnDragOverAll can open a
        /// new column.
        /// </summary>
        public void OnDragLeave(object sender, DragEventArgs e)
        {
            object rawData = e.Data.GetData(typeof(ObbevikToolGroup));
            
            if (rawData == null)
            {
                return;
            }

            ObbevikToolGroup draggedObject = rawData as ObbevikToolGroup;
            if (draggedObject == null)
            {
                return;
            }

            if ((draggedObject.Parent as ObbevikToolArea).Parent != this)
            {
                return;
            }

            Point p = e.GetPosition(this);
            double yMin = 5;
            // With a single column the top margin grows by the height of that column's fixed
            // content, so leaving over that content does not count.
            if (Children.Count == 1)
            {
                object o = (Children[0] as ObbevikToolArea).FixedContent;
                if (o != null)
                {
                    if (o is FrameworkElement)
                    {
                        yMin += (o as FrameworkElement).ActualHeight;
                    }
                }
            }
            if (p.X > 0 && p.Y > yMin && p.Y <= ActualHeight)
            {
                System.Windows.DragDrop.RemovePreviewDropHandler(Application.Current.MainWindow, new DragEventHandler(OnDropAll));
                System.Windows.DragDrop.RemoveDragEnterHandler(Application.Current.MainWindow, new DragEventHandler(OnDragEnterAll));
                System.Windows.DragDrop.RemoveDragOverHandler(Application.Current.MainWindow, new DragEventHandler(OnDragOverAll));
                System.Windows.DragDrop.AddPreviewDropHandler(Application.Current.MainWindow, new DragEventHandler(OnDropAll));
                System.Windows.DragDrop.AddDragEnterHandler(Application.Current.MainWindow, new DragEventHandler(OnDragEnterAll));
                System.Windows.DragDrop.AddDragOverHandler(Application.Current.MainWindow, new DragEventHandler(OnDragOverAll));

                toolAreaToAdd = true;
            }
        }

        /// <summary>
        /// Creates at most one temp column. AddColumn runs before the new area is added, so it
        /// animates from n to n + 1 columns of the old count n. Example: with 3 columns at width
        /// 380 the panel widens from 1140 to 1520 over 1000 ms, and the new area gets PanelIndex 3,
        /// its child position.
        /// </summary>
        private void AddTempToolArea()
        {
            if (tempToolArea == null)
            {
                lockArrange = true;
                // The locked measure lets the animated Width rather than the new child set the
                // panel's size until the animation completes.
                AddColumn(0, false);

                tempToolArea = new ObbevikToolArea();
                tempToolArea.Width = CalcColumnWidth();
                tempToolArea.PanelIndex = this.Children.Count;
                Children.Add(tempToolArea);

                System.Windows.DragDrop.RemovePreviewDropHandler(Application.Current.MainWindow, new DragEventHandler(OnDropAll));
                System.Windows.DragDrop.RemoveDragEnterHandler(Application.Current.MainWindow, new DragEventHandler(OnDragEnterAll));
                System.Windows.DragDrop.RemoveDragOverHandler(Application.Current.MainWindow, new DragEventHandler(OnDragOverAll));

                System.Windows.DragDrop.AddPreviewDropHandler(Application.Current.MainWindow, new DragEventHandler(OnDropAll));
                System.Windows.DragDrop.AddDragEnterHandler(Application.Current.MainWindow, new DragEventHandler(OnDragEnterAll));
                System.Windows.DragDrop.AddDragOverHandler(Application.Current.MainWindow, new DragEventHandler(OnDragOverAll));
            }
        }

        /// <summary>
        /// Makes sure a temp column exists, then moves the group and its chained neighbours into it
        /// through SortGroups.
        /// </summary>
        public void MoveToolGroupToNewColumn(ObbevikToolGroup group)
        {
            AddTempToolArea();
            ObbevikToolArea toolArea = VisualTreeHelperEx.FindVisualParent(
                group,
                typeof(ObbevikToolArea)) as ObbevikToolArea;

            group.PanelIndex = tempToolArea.PanelIndex;
            DropToolGroup(group, tempToolArea);
        }

        /// <summary>
        /// Lowers the group's PanelIndex by one and moves it into the area with that PanelIndex. At
        /// index 0 nothing happens. If no area matches, the group keeps the lowered index but stays
        /// where it is.
        /// </summary>
        public void MoveToolGroupToPrevColumn(ObbevikToolGroup group)
        {
            ObbevikToolArea toolArea = VisualTreeHelperEx.FindVisualParent(
                group,
                typeof(ObbevikToolArea)) as ObbevikToolArea;

            if (group.PanelIndex > 0)
            {
                group.PanelIndex--;
                foreach (ObbevikToolArea area in this.Children)
                {
                    if (area.PanelIndex == group.PanelIndex)
                    {
                        DropToolGroup(group, area);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Multiplies the ScaleX of every ScaleTransform used as a LayoutTransform along the
        /// logical parent chain; other transforms count as 1. Example: parents scaled by 2 and by
        /// 0.5 give 1. With no FrameworkElement parent the result is 1.
        /// </summary>
        double CalcParentScale()
        {
            FrameworkElement fatherofMe = this.Parent as FrameworkElement;
            if (fatherofMe == null)
            {
                return 1;
            }
            double factor = 1;
            
            while (fatherofMe != null)
            {   
                if (fatherofMe != null)
                {
                    if (fatherofMe.LayoutTransform != null)
                    {
                        if ((fatherofMe.LayoutTransform as ScaleTransform) != null)
                        { 
                            ScaleTransform customT = fatherofMe.LayoutTransform as ScaleTransform;
                            factor *= customT.ScaleX;
                        }
                    }
                    fatherofMe = fatherofMe.Parent as FrameworkElement;
                }
                else
                {
                     fatherofMe = null;
                }
            }

            return factor;
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animates Width to add one column (externFactor 0) or to scale the remembered count by
        /// externFactor. Duration is one second per column gained, or one second when the width
        /// does not grow. Calls made while another animation runs return at once.
        /// </summary>
        void AddColumn(double externFactor, bool withOpacity)
        {
            if (inAnimation)
            {
                return;
            }

            inAnimation = true;

            double factor = CalcParentScale();

            // Example for externFactor 0 with 3 children at width 380: blendfactor 4/3 gives a
            // target of 1520 from 1140, which takes 1000 ms.
            double blendfactor = (double)(Children.Count + 1) / (double)Children.Count;
            if (externFactor != 0)
            {
                blendfactor = externFactor;
            }

            double size = 0;
            if (externFactor == 0)
            {
                size = Children.Count * CalcColumnWidth() * blendfactor;
            }
            else
            {
                size = CalcColumnWidth() * blendfactor * lastNumberColumns;
            }

            DoubleAnimation animation = new DoubleAnimation();

            Storyboard storyboard = new Storyboard();

            Storyboard.SetTargetProperty(animation, new PropertyPath("Width"));
            storyboard.Children.Add(animation);
            double from = 0;
            if (externFactor == 0)
            {
                animation.From = from = this.Children.Count * CalcColumnWidth();
            }
            else
            {
                animation.From = from = lastNumberColumns * CalcColumnWidth();
            }
            animation.To = size;

            // Example with externFactor 2 and lastNumberColumns 2: the width goes from 760 to
            // 1520, gaining two columns, so it runs 2000 ms.
            if (size > from)
            {
                animation.Duration = new Duration(TimeSpan.FromMilliseconds(1000 * (size - from) / CalcColumnWidth()));
            }
            else
            {
                animation.Duration = new Duration(TimeSpan.FromMilliseconds(1000));
            }

            if (animation != null)
            {
                animation.FillBehavior = FillBehavior.Stop;
                animation.AccelerationRatio = 0.5;
                animation.DecelerationRatio = 0.5;
            }

            // Records the new child count in lastNumberColumns, so the next add or remove animates
            // from it, and releases both locks.
            storyboard.Completed += delegate(object senderB, EventArgs eB)
            {
                storyboard.Children.Clear();

                inAnimation = false;
                lockArrange = false;
                lastNumberColumns = this.Children.Count;
            };

            inAnimation = true;
            storyboard.Begin(this, HandoffBehavior.SnapshotAndReplace, false);
        }

        /// <summary>
        /// Static, so every instance shares it: the column count recorded on unload or when an
        /// AddColumn animation ends. Zero means no count has been recorded, and OnLoaded then skips
        /// its animation.
        /// </summary>
        static double lastNumberColumns = 0;

        /// <summary>
        /// Passes the transform to every ObbevikToolWindow found three levels down (area items, group
        /// children). Items that are not groups or windows are skipped.
        /// </summary>
        public void SetToolWindowLayoutZoom(ScaleTransform t)
        {
            for (int index = 0; index < this.Children.Count; index++ )
            {
                UIElement element = Children[index];
                if (element is ObbevikToolArea)
                {
                    for (int j = 0; j < (element as ObbevikToolArea).Items.Count; j++)
                    {
                        ObbevikToolGroup group = (element as ObbevikToolArea).Items[j] as ObbevikToolGroup;
                        if (group != null)
                        {
                            for (int i = 0; i < group.Children.Count; i++)
                            {
                                ObbevikToolWindow toolWindow = group.Children[i] as ObbevikToolWindow;
                                if (toolWindow != null)
                                {
                                    toolWindow.SetLayoutTransformForFloat(t);
                                }
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Docks every tool window in every column, either through its OnGetBackClicked handler
        /// when Animated is true or directly through Dock.
        /// </summary>
        public void FloatAllToolWindowsBack(bool Animated)
        {
            for (int index = 0; index < this.Children.Count; index++)
            {
                UIElement element = Children[index];
                if (element is ObbevikToolArea)
                {
                    for (int j = 0; j < (element as ObbevikToolArea).Items.Count; j++)
                    {
                        ObbevikToolGroup group = (element as ObbevikToolArea).Items[j] as ObbevikToolGroup;
                        if (group != null)
                        {
                            for (int i = 0; i < group.Children.Count; i++)
                            {
                                ObbevikToolWindow toolWindow = group.Children[i] as ObbevikToolWindow;
                                if (toolWindow != null)
                                {
                                    if (Animated)
                                    {
                                        toolWindow.OnGetBackClicked(this, new RoutedEventArgs());
                                    }
                                    else
                                    {
                                        toolWindow.Dock();
                                    }
                                }
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Deletes every column that has neither items nor fixed content, and every column that has
        /// items but no visible group and no fixed content. It then animates Width down by the
        /// number of columns removed.
        /// </summary>
        private void RemoveTempToolArea()
        {
            long removecount = 0;
            for (int index = 0; index < this.Children.Count; index++ )
            {
                bool notempty = false;
                UIElement element = Children[index];
                if (element is ObbevikToolArea && (element as ObbevikToolArea).Items.Count > 0 ||
                    (element as ObbevikToolArea).FixedContent != null)
                {
                    for (int j = 0; j < (element as ObbevikToolArea).Items.Count; j++)
                    {
                        ObbevikToolGroup group = (element as ObbevikToolArea).Items[j] as ObbevikToolGroup;
                        if (group != null)
                        {
                            if (group.Visibility == Visibility.Visible)
                            {
                                notempty = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    removecount++;
                    Children.Remove(element);
                    // Removing shifts Children, so the scan restarts from the first child; -1
                    // becomes 0 after the loop increment.
                    index = -1;
                }
                // This test catches columns whose groups are all hidden or collapsed; a column
                // that was already removed above has no items and cannot match it again.
                if (element is ObbevikToolArea && (element as ObbevikToolArea).Items.Count > 0 && notempty == false && (element as ObbevikToolArea).FixedContent == null)
                {
                    removecount++;
                    Children.Remove(element);
                    index = -1;
                }
            }

            if (removecount > 0)
            {
                // Measure stays locked so the shrinking animation, not the children, sets the
                // width until it completes.
                lockArrange = true;
                RemoveColumn(removecount, removecount, true, false);
            }
        }

        /// <summary>
        /// When a group from this panel enters a column, this makes sure a temp column exists,
        /// marks the drag as a move and shows the column's frame unless the pointer is over the
        /// fixed content.
        /// </summary>
        public void OnDragEnterObbevikToolArea(object sender, DragEventArgs e)
        {
            object rawData = e.Data.GetData(typeof(ObbevikToolGroup));

            if (rawData == null)
            {
                return;
            }

            ObbevikToolGroup draggedObject = rawData as ObbevikToolGroup;
            if (draggedObject == null)
            {
                return;
            }

            if ((draggedObject.Parent as ObbevikToolArea).Parent != this)
            {
                return;
            }

            AddTempToolArea();

            e.Effects = DragDropEffects.Move;

            Point p = e.GetPosition(this);

            ObbevikToolArea area = (sender as ObbevikToolArea);
            // The pointer Y is taken relative to the whole panel; every column is arranged at y 0,
            // so it is compared directly with the fixed content's height.
            if (area.FixedContent == null ||
                p.Y > (area.FixedContent as FrameworkElement).ActualHeight)
            {
                (sender as ObbevikToolArea).FrameGridVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Hides the drop frame that OnDragEnterObbevikToolArea showed.
        /// </summary>
        public void OnDragLeaveObbevikToolArea(object sender, DragEventArgs e)
        {
            (sender as ObbevikToolArea).FrameGridVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// Moves a group into toolArea and keeps the chain's order. Predecessors that sit in
        /// columns right of the target are detached and added before the group. Successors in
        /// columns at or left of the target are added after it. Afterwards the temp column is
        /// forgotten, empty columns are removed and a resize pass is requested. Example: moving g3
        /// to column 0 while g2 is in column 1 puts g2 and then g3 into column 0.
        /// </summary>
        public void SortGroups(ObbevikToolGroup rawData,
            ObbevikToolArea toolArea,
            bool RemoveGroup)
        {
            ObbevikToolGroup o = rawData;

            if (o == null)
            {
                return;
            }

            if (o.Parent != null)
            {   
                if ((o.Parent as ObbevikToolArea).Parent != this)
                {
                    return;
                }
            }
           
            int higherPanelidx = 0;
            while (o.Prev != null)
            {
                if (o.Prev.PanelIndex > toolArea.PanelIndex)
                {
                    higherPanelidx++;
                }
                
                o = o.Prev;
                if (o == null)
                {
                    break;
                }                
            }

            // The first walk only counts, so the array fits exactly; the second fills it from the
            // end, so the predecessor met last lands first and the array ends up in chain order.
            ObbevikToolGroup[] higherPanels = new ObbevikToolGroup[higherPanelidx];

            o = rawData;
            int maxmem = higherPanels.Length;
            int maxmemorize = higherPanels.Length -1;
            while (o.Prev != null)
            {
                if (o.Prev.PanelIndex > toolArea.PanelIndex)
                {
                    o.Prev.SetContentToZero();
                    (o.Prev.Parent as ObbevikToolArea).Items.Remove(o.Prev);
                    o.Prev.PanelIndex = toolArea.PanelIndex;
                    // Each group goes through SetContentToZero before it leaves one column and
                    // again before it enters toolArea.
                    higherPanels[maxmemorize--] = o.Prev;
                }
                o = o.Prev;
                if (o == null)
                {
                    break;
                }       
            }

            for (int i = 0; i < higherPanels.Length; i++)
            {
                higherPanels[i].SetContentToZero();
                toolArea.Items.Add(higherPanels[i]);
            }

            o = rawData;
            o.SetContentToZero();
            // RemoveGroup false is for callers that have already detached the group, as OnDrop
            // does.
            if (RemoveGroup)
            {
                (o.Parent as ObbevikToolArea).Items.Remove(o);
            }
            toolArea.Items.Add(o);

            // Walks forward along Next; each successor whose PanelIndex is at or below the
            // target's is detached, appended and given the target index.
            while (o.Next != null)
            {
                if (o.Next.PanelIndex <= toolArea.PanelIndex)
                {
                    o.Next.SetContentToZero();
                    (o.Next.Parent as ObbevikToolArea).Items.Remove(o.Next);
                    toolArea.Items.Add(o.Next);

                    o.Next.PanelIndex = toolArea.PanelIndex;
                }
                o.PanelIndex = toolArea.PanelIndex;
                o = o.Next;
                if (o == null)
                {
                    break;
                }
            }

            // Forgetting the temp column before RemoveTempToolArea lets it be deleted like any
            // other column if it stayed empty, while a filled one stays.
            toolArea.FrameGridVisibility = Visibility.Hidden;
            if (tempToolArea != null)
            {
                tempToolArea = null;
            }
            RemoveTempToolArea();

            // The next ArrangeOverride reruns the resize pass on every column with their new
            // contents.
            checkAutoSize = true;
        }

        /// <summary>
        /// Drop handler for a column; sender must be the target ObbevikToolArea and the data must hold
        /// a ObbevikToolGroup, otherwise nothing moves.
        /// </summary>
        public void OnDropObbevikToolArea(object sender, DragEventArgs e, bool RemoveGroup)
        {
            int nChildren = Children.Count;
            
            object rawData = e.Data.GetData(typeof(ObbevikToolGroup));

            if (rawData == null)
            {
                return;
            }

            ObbevikToolArea toolArea = (ObbevikToolArea) sender;

            SortGroups(rawData as ObbevikToolGroup, toolArea, RemoveGroup);            
        }

        /// <summary>
        /// Remembers the column count so the next load can animate from it.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            lastNumberColumns = this.Children.Count;
        }

        /// <summary>
        /// Request flag for a one-time resize pass in the next ArrangeOverride; SortGroups and
        /// UpdateStyle set it.
        /// </summary>
        bool checkAutoSize = false;

        /// <summary>
        /// Animates from the remembered column count to the current one. Example: 3 remembered and
        /// 2 now gives RemoveColumn(1, 1), 1140 to 760 over one second. Without a remembered count
        /// nothing happens.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (lastNumberColumns == 0)
            {
                return;
            }

            if (lastNumberColumns > this.Children.Count)
            {
                inAnimation = false;                

                if (this.Children.Count > 0)
                {
                    RemoveColumn((long)(lastNumberColumns - this.Children.Count),
                        (long)(lastNumberColumns - this.Children.Count), 
                        true, true);
                }            
            }
            else if (lastNumberColumns < this.Children.Count)
            {
                // Only the first call starts an animation; its factor Children.Count /
                // lastNumberColumns covers the whole gap, and the later calls return while it
                // runs.
                for (int i = 0; i < this.Children.Count - lastNumberColumns; i++ )
                { 
                    AddColumn(this.Children.Count / lastNumberColumns, true);
                }
            }
        }

        /// <summary>
        /// Writes the column count under a section made of this type's full name followed by index.
        /// Each group's PanelIndex, which is its column's child position, goes under its header's
        /// Key in the same section. A group whose first child is not a ObbevikToolGroupHeader gets no
        /// entry but still saves its window positions. ArrangeToolAreasAfterLoad reads these with
        /// the same index.
        /// </summary>
        public void SaveColumns(long index)
        {
            string section = this.GetType().ToString() + index.ToString();
            ObbevikApplication.Current.CurrentUserProfile.Set(section, "Columns", this.Children.Count);

            foreach (ObbevikToolArea item in this.Children)
            {
                foreach (ObbevikToolGroup grp in item.Items)
                {
                    string s = section;
                    ObbevikToolGroupHeader header = null;
                    if (grp.Children.Count > 0)
                    {
                        header = grp.Children[0] as ObbevikToolGroupHeader;
                    }
                    if (header != null)
                    {
                        string key = header.Key;
                        // Example: a group in the third column is stored as 2, the position that
                        // restore uses with Children[2].
                        ObbevikApplication.Current.CurrentUserProfile.Set(s, key, (int)grp.PanelIndex);
                    }

                    grp.SaveToolWindowPositions();

                }
            }
        }

        /// <summary>
        /// Docks all windows first. Then, if the RestoreToolWindows option is on (default true) and
        /// a column count was saved, it rebuilds Children as that many new areas and moves each
        /// group to its saved column. Finally it relinks the chain and, when no ObbevikToolWindow
        /// remains and the context menu holds exactly one item, drops the menu. Timings go to
        /// Trace.
        /// </summary>
        public void ArrangeToolAreasAfterLoad(long index)
        {
            MeasTime tick = new MeasTime();

            this.FloatAllToolWindowsBack(false);
            Trace.WriteLine(tick.StopMessage(1, "FloatAllToolWindowsBack"));

            MeasTime tick2 = new MeasTime();

            if (!ObbevikApplication.Current.Options.GetOption("RestoreToolWindows", true))
            {
                return;
            }

            // -1 when no count was saved, which skips the whole rebuild.
            int noOfColumns = ObbevikApplication.Current.CurrentUserProfile.GetInt(this.GetType().ToString() + index.ToString(), "Columns", -1);

            if (noOfColumns > 0)
            {
                // Keeps the old areas so their groups and fixed content survive Children.Clear.
                ObbevikToolArea[] r = new ObbevikToolArea[this.Children.Count];

                int i;
                for (i = 0; i < this.Children.Count; i++)
                {
                    r[i] = this.Children[i] as ObbevikToolArea;
                }

                this.Children.Clear();
                for (i = 0; i < noOfColumns; i++)
                {
                    ObbevikToolArea area = new ObbevikToolArea();
                    // Fixed content moves by position; when fewer columns are saved than existed,
                    // the content of the extra old columns is not carried over.
                    if (i < r.Length)
                    {
                        area.FixedContent = r[i].FixedContent;
                    }
                    this.Children.Add(area);
                }

                for (i = 0; i < r.Length; i++)
                {
                    for (int base2 = 0; base2 < r[i].Items.Count; base2++)
                    {
                        ObbevikToolGroup group = r[i].Items[base2] as ObbevikToolGroup;
                        ObbevikToolGroupHeader header = group.Children[0] as ObbevikToolGroupHeader;
                        int num4 = 0;
                        if (header != null)
                        {
                            string key = header.Key;

                            // A group with an empty key, or a key with no saved entry, goes to
                            // column 0.
                            if (key == "")
                            {
                                num4 = 0;
                            }
                            else
                            {
                                num4 = ObbevikApplication.Current.CurrentUserProfile.GetInt(this.GetType().ToString() + index.ToString(), key, 0);
                            }
                        }
                        if (num4 < this.Children.Count)
                        {
                            r[i].Items.Remove(group);
                            // Stepping back keeps the loop from skipping the group that slides
                            // into the freed position.
                            base2--;
                            // A saved number at or past the new column count leaves the group in
                            // its old area, and a negative one detaches it without placing it
                            // anywhere.
                            if ((num4 >= 0) && (this.Children[num4] is ObbevikToolArea))
                            {
                                (this.Children[num4] as ObbevikToolArea).Items.Add(group);
                            }
                            if (group != null)
                            {
                                group.LoadToolWindowPositions();
                            }
                        }
                    }
                }

                // Relinks Prev and Next and renumbers PanelIndex for the new columns before
                // anything moves groups again.
                this.EnumToolAreas();
                DependencyObject obj2 = VisualTreeHelperEx.FindVisualChild(
                    this, 
                    typeof(ObbevikToolWindow));
                
                if (obj2 == null)
                {
                    if ((this.ContextMenu != null) && (this.ContextMenu.Items.Count == 1))
                    {
                        this.ContextMenu = null;
                    }
                    Trace.WriteLine(tick2.StopMessage(1, "Rest"));
                    return;
                }
            }
            Trace.WriteLine(tick2.StopMessage(1, "Rest"));
        }
    }
}

/**
* class AimViewerBlockAreaControl
* 
* Property: HasItems
* Method: Column(int index)
* Method: Panel(int index)
* Method: DropArea(int index)
* Method: ViewerChanged()
* Method: ResetLayout()
* Method: UpdateTabControlsSize()
* Method: OnPreviewMouseLeftButtonDown
* Method: OnPreviewMouseMove
* Method: OnPreviewMouseLeftButtonUp
* Method: OnDragOver
* Method: OnDragEnter
* Method: OnDragLeave
* Method: InDropRegion()
* Method: UpdateDropRegion(System.Windows.Point mouseCursorPoint)
* Method: OnDrop
* Method: TabItemSource(System.Windows.Controls.TabItem tabItem)
* Method: MakeProfileName(string name)
*/

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Resources;
using System.Xml.Linq;

using IxbeRia.Controls;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
    public partial class AimViewerBlockAreaControl : UserControl
    {
        /// <summary>
        /// Tracks the press-and-move gesture, carries the dragged TabItem under the
        /// "AimViewerBlockAreaControlTabItem" format and reports whether a drag is running, which
        /// UpdateDropRegion checks before touching the highlights.
        /// </summary>
        private DragDropHelper dragDropHelper;

        /// <summary>
        /// True as soon as any of the six columns holds a tab; the loop stops at the first index
        /// Column maps to null, which is 6.
        /// </summary>
        public bool HasItems
        {
            get
            {
                for (int index = 0; Column(index) != null; ++index)
                {
                    if (Column(index).HasItems)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The drop overlay starts collapsed and is shown only while OnPreviewMouseMove runs a
        /// drag. A visibility change rebuilds the tabs, just as a new Viewer or a resize does.
        /// </summary>
        public AimViewerBlockAreaControl()
        {
            this.InitializeComponent();
            this.dropPanel.Visibility = Visibility.Collapsed;
            dragDropHelper = new DragDropHelper();
            dragDropHelper.FormatIdentifier = "AimViewerBlockAreaControlTabItem";
            this.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(AimViewerBlockAreaControl_IsVisibleChanged);
        }

        /// <summary>
        /// Handlers are attached here and detached in OnUnloaded, so a control that is loaded,
        /// unloaded and loaded again keeps one subscription per column. Removing a freshly created
        /// delegate works because delegates compare equal by target and method.
        /// </summary>
        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            for (int index = 0; Column(index) != null; ++index)
            {
                Column(index).ResetLayoutTriggered += new EventHandler(AimViewerBlockAreaControl_ResetLayout);
                Column(index).SelectedTabChanged += new EventHandler(AimViewerBlockAreaControl_SelectedTabChanged);
            }
        }

        private void OnUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            for (int index = 0; Column(index) != null; ++index)
            {
                Column(index).ResetLayoutTriggered -= new EventHandler(AimViewerBlockAreaControl_ResetLayout);
                Column(index).SelectedTabChanged -= new EventHandler(AimViewerBlockAreaControl_SelectedTabChanged);
            }
        }

        /// <summary>
        /// Maps 0 to 5 onto the six tab columns declared in the XAML. Any other index, negative
        /// ones included, gives null. That null ends every "Column(index) != null" loop and makes
        /// an out-of-range column number mean "no column".
        /// </summary>
        private AimViewerBlockTabControl Column(int index)
        {
            if (index == 0) { return this.viewerBlockTabControl1; }
            if (index == 1) { return this.viewerBlockTabControl2; }
            if (index == 2) { return this.viewerBlockTabControl3; }
            if (index == 3) { return this.viewerBlockTabControl4; }
            if (index == 4) { return this.viewerBlockTabControl5; }
            if (index == 5) { return this.viewerBlockTabControl6; }
            return null;
        }

        /// <summary>
        /// Same 0 to 5 mapping, here for the overlay borders that act as drop targets. Their grid
        /// positions match those of the tab columns.
        /// </summary>
        private Border Panel(int index)
        {
            if (index == 0) { return this.viewerBlockPanel1; }
            if (index == 1) { return this.viewerBlockPanel2; }
            if (index == 2) { return this.viewerBlockPanel3; }
            if (index == 3) { return this.viewerBlockPanel4; }
            if (index == 4) { return this.viewerBlockPanel5; }
            if (index == 5) { return this.viewerBlockPanel6; }
            return null;
        }

        /// <summary>
        /// Inner highlight grids of those borders; UpdateDropRegion keeps only the one under the
        /// pointer visible.
        /// </summary>
        private Grid DropArea(int index)
        {
            if (index == 0) { return this.viewerBlockGrid1; }
            if (index == 1) { return this.viewerBlockGrid2; }
            if (index == 2) { return this.viewerBlockGrid3; }
            if (index == 3) { return this.viewerBlockGrid4; }
            if (index == 4) { return this.viewerBlockGrid5; }
            if (index == 5) { return this.viewerBlockGrid6; }
            return null;
        }

        public AimViewer Viewer
        {
            get { return (AimViewer)this.GetValue(ViewerProperty); }
            set { this.SetValue(ViewerProperty, value); }
        }

        /// <summary>
        /// Assigning another viewer runs ViewerChanged through Viewer_Changed, so all columns are
        /// rebuilt from that viewer's blocks.
        /// </summary>
        public static readonly DependencyProperty ViewerProperty = DependencyProperty.Register("Viewer",
            typeof(AimViewer), typeof(AimViewerBlockAreaControl),
            new UIPropertyMetadata(null, Viewer_Changed));

        private static void Viewer_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AimViewerBlockAreaControl blockControl = d as AimViewerBlockAreaControl;
            blockControl.ViewerChanged();
        }

        /// <summary>
        /// Static, but subscribed in the constructor on this control itself, so the sender cast
        /// always finds the instance.
        /// </summary>
        private static void AimViewerBlockAreaControl_IsVisibleChanged(Object d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            AimViewerBlockAreaControl blockControl = d as AimViewerBlockAreaControl;
            blockControl.ViewerChanged();
        }

        /// <summary>
        /// Resizing rebuilds as well, because the column a block may occupy depends on how many
        /// 455-wide columns fit.
        /// </summary>
        private void ControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewerChanged();
        }

        /// <summary>
        /// Rebuilds all columns in one pass. Each block of Viewer.Children goes to its saved
        /// column, moved left until that column fits. A tab is reused when the tab at the same
        /// position already shows the same source. Tabs past the last one placed are removed, empty
        /// trailing columns are hidden, widths are refitted, and each column's saved selection is
        /// restored. With no Viewer every column ends up empty.
        /// </summary>
        private void ViewerChanged()
        {
            int j, columnCount = 0;
            while (Column(columnCount) != null)
                ++columnCount;
            // columnIndex[j] counts the tabs placed into column j so far in this pass, which is
            // also the position the next block for that column must take.
            int[] columnIndex = new int[columnCount];
            for (j = 0; j < columnCount; ++j)
                columnIndex[j] = 0;
            string[] selectedTabName = new string[columnCount];
            if (this.Viewer != null)
            {
                for (j = 0; j < columnCount; ++j)
                {
                    if (Column(j) == null) { break; }
                    // Saved selections are read before any tab is rebuilt. The key is
                    // "Column{n}_{viewer source}" with a one-based n, in the "TabColumn" section,
                    // and it reads as empty when nothing was saved.
                    selectedTabName[j] = AimApplication.Current.CurrentUserProfile.GetString(string.Format("Column{0}_{1}", j + 1,
                        MakeProfileName(this.Viewer.ViewSource)), "TabColumn", "");
                }

                // Nearest AdvancedContainer ancestor. When there is none, advanced blocks get no
                // visibility binding and stay visible.
                AdvancedContainer advancedContainer = VisualTreeHelperEx.FindVisualParent(this, typeof(AdvancedContainer)) as AdvancedContainer;

                foreach (AimViewerBlock block in this.Viewer.Children)
                {
                    // Column saved per block source, falling back to DefaultColumn; OnDrop and
                    // ResetLayout write this value.
                    int columnNum = AimApplication.Current.CurrentUserProfile.GetInt(MakeProfileName(block.ViewSource),
                                "TabColumn", block.DefaultColumn);
                    // Moves the block left until its column exists and fits, where column n needs
                    // (n+1) times the 455 column width. Example: control 1000 wide, panel 455, saved
                    // column 2: 3 × 455 = 1365 > 1000 gives 1, and 2 × 455 = 910 ≤ 1000 keeps 1. A
                    // negative number is left as is, Column returns null for it, and the block is
                    // skipped.
                    while (columnNum > 0)
                    {
                        if (this.Column(columnNum) == null) { --columnNum; continue; }
                        if (this.Column(0) == null) { --columnNum; continue; }
                        if (455.0 * (columnNum + 1) > this.ActualWidth) { --columnNum; continue; }
                        break; 
                    }

                    AimViewerBlockTabControl column = Column(columnNum);
                    if (column != null)
                    {
                        // Reuse goes by position only: the tab already at this slot is kept when
                        // its DelayLoadControl shows the same source as the block.
                        if (columnIndex[columnNum] < column.Items.Count)
                        {
                            TabItem tabItem = column.Items[columnIndex[columnNum]] as TabItem;
                            if (tabItem != null && tabItem.Content != null && tabItem.Content is DelayLoadControl)
                            {
                                DelayLoadControl dlCtrl = tabItem.Content as DelayLoadControl;
                                if (dlCtrl != null && dlCtrl.Source == block.ViewSource)
                                {
                                    if (block.AdvancedContent && advancedContainer != null)
                                    {
                                        Binding visibilityCollapsedBinding = new Binding();
                                        visibilityCollapsedBinding.Path = new System.Windows.PropertyPath(AdvancedContainer.ShowAdvancedModeProperty);
                                        visibilityCollapsedBinding.Source = advancedContainer;
                                        visibilityCollapsedBinding.Converter = new BoolToVisibilityCollapsedConverter();
                                        BindingOperations.SetBinding(tabItem, TabItem.VisibilityProperty, visibilityCollapsedBinding);
                                    }
                                    else
                                    {
                                        BindingOperations.ClearBinding(tabItem, TabItem.VisibilityProperty);
                                    }
                                    // The flag is set just around the reassignment and cleared
                                    // straight after. It is therefore true only while an existing
                                    // tab's DataContext is being replaced.
                                    AimApplication.Current.ServiceDistributor.DataContextChanging = true;
                                    tabItem.DataContext = this.Viewer.DataContext;
                                    AimApplication.Current.ServiceDistributor.DataContextChanging = false;
                                    ++columnIndex[columnNum];
                                    continue;
                                }
                            }
                            // On a mismatch, this slot and every later tab in the column are
                            // removed from the end, each releasing its binding and DataContext. A
                            // change in block order therefore rebuilds the tail of the column.
                            // Example: tabs A, B, C with blocks A, C: slot 1 holds B, so B and C
                            // are removed and C is created anew.
                            while (columnIndex[columnNum] < column.Items.Count)
                            {
                                tabItem = column.Items[column.Items.Count - 1] as TabItem;
                                if (tabItem != null)
                                {
                                    BindingOperations.ClearBinding(tabItem, TabItem.VisibilityProperty);
                                    tabItem.DataContext = null;
                                }
                                column.Items.Remove(column.Items[column.Items.Count - 1]);
                            }
                        }

                        TabItem newTabItem;
                        if (columnIndex[columnNum] < column.Items.Count)
                        {
                            newTabItem = column.Items[columnIndex[columnNum]] as TabItem;
                        }
                        else
                        {
                            newTabItem = new TabItem();
                        }

                        // Tag records whether the block has a non-zero default column.
                        newTabItem.Tag = (block.DefaultColumn > 0);
                        newTabItem.Header = block.Text;
                        newTabItem.DataContext = this.Viewer.DataContext;
                        // FindResource throws when "tabItemDataTemplate" is not found in this
                        // control's resources or above it.
                        newTabItem.HeaderTemplate = this.FindResource("tabItemDataTemplate") as DataTemplate;
                        // Advanced blocks get their visibility bound to the container's
                        // ShowAdvancedMode through the converter; other blocks lose any binding
                        // left from an earlier pass.
                        if (block.AdvancedContent && advancedContainer != null)
                        {
                            Binding visibilityCollapsedBinding = new Binding();
                            visibilityCollapsedBinding.Path = new System.Windows.PropertyPath(AdvancedContainer.ShowAdvancedModeProperty);
                            visibilityCollapsedBinding.Source = advancedContainer;
                            visibilityCollapsedBinding.Converter = new BoolToVisibilityCollapsedConverter();
                            BindingOperations.SetBinding(newTabItem, TabItem.VisibilityProperty, visibilityCollapsedBinding);
                        }
                        else
                        {
                            BindingOperations.ClearBinding(newTabItem, TabItem.VisibilityProperty);
                        }
                        // The content is a DelayLoadControl for the block's source, with a fixed
                        // 440×225 size and centred in the tab.
                        DelayLoadControl viewSourceControl = new DelayLoadControl(block.ViewSource);
                        viewSourceControl.HorizontalAlignment = HorizontalAlignment.Center;
                        viewSourceControl.VerticalAlignment = VerticalAlignment.Center;
                        viewSourceControl.Width = 440;
                        viewSourceControl.Height = 225;

                        newTabItem.Content = viewSourceControl;

                        if (columnIndex[columnNum] >= column.Items.Count)
                            column.Items.Add(newTabItem);
                        ++columnIndex[columnNum];
                    }
                }
            }

            // Removes the tabs past the last slot filled in this pass. That is every tab of a
            // column when Viewer is null or no block maps to that column.
            for (j = 0; j < columnCount; ++j)
            {
                if (this.Column(j) == null) { break; }
                AimViewerBlockTabControl column = Column(j);
                if (column == null) { continue; }
                while (columnIndex[j] < column.Items.Count)
                {
                    TabItem tabItem = column.Items[column.Items.Count - 1] as TabItem;
                    column.Items.Remove(column.Items[column.Items.Count - 1]);
                    if (tabItem != null)
                    {
                        BindingOperations.ClearBinding(tabItem, TabItem.VisibilityProperty);
                        tabItem.DataContext = null;
                    }
                }
            }

            // Walks right to left. Once a column with tabs is met, it and every column to its left
            // are visible, and only empty columns right of the last used one collapse. Example:
            // tabs in columns 0 and 2 leave 0, 1 and 2 visible (1 empty) and 3 to 5 collapsed. A
            // column with tabs and no selection gets its first tab selected.
            Visibility showColumn = Visibility.Collapsed;
            for (int i = columnCount - 1; i >= 0; --i)
            {
                AimViewerBlockTabControl column = Column(i);
                if (column != null)
                {
                    if (column.HasItems)
                    {
                        if (column.SelectedIndex < 0)
                            column.SelectedIndex = 0;
                        showColumn = Visibility.Visible;
                    }
                    column.Visibility = showColumn;
                }
            }

            UpdateTabControlsSize();

            // Restores the saved selection by comparing each tab's source, after the same ';' to
            // '.' mapping, with the stored name. If several tabs match, the last one wins.
            for (j = 0; j < columnCount; ++j)
            {
                if (this.Column(j) == null) { break; }
                if (!string.IsNullOrEmpty(selectedTabName[j]))
                {
                    AimViewerBlockTabControl column = Column(j);
                    if (column != null)
                    {
                        foreach (TabItem tabItem in column.Items)
                        {
                            if (MakeProfileName(TabItemSource(tabItem)) == selectedTabName[j])
                            {
                                column.SelectedItem = tabItem;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the stored selection of every column, not just the sender's, keyed by one-based
        /// column number and viewer source. Does nothing without a Viewer.
        /// </summary>
        private void AimViewerBlockAreaControl_SelectedTabChanged(object sender, EventArgs e)
        {
            if (this.Viewer == null) { return; }
            for (int j = 0; Column(j) != null; ++j)
            {
                AimViewerBlockTabControl column = Column(j);
                if (column != null && column.SelectedItem is TabItem)
                {
                    AimApplication.Current.CurrentUserProfile.Set(string.Format("Column{0}_{1}", j + 1,
                        MakeProfileName(this.Viewer.ViewSource)), "TabColumn",
                        MakeProfileName(TabItemSource(column.SelectedItem as TabItem)));
                }
            }
        }

        private void AimViewerBlockAreaControl_ResetLayout(object sender, EventArgs e)
        {
            ResetLayout();
        }

        /// <summary>
        /// Writes each block's DefaultColumn back into the profile, then rebuilds. The saved
        /// per-column selections are left unchanged.
        /// </summary>
        private void ResetLayout()
        {
            if (this.Viewer != null)
            {
                foreach (AimViewerBlock block in this.Viewer.Children)
                {
                    AimApplication.Current.CurrentUserProfile.Set(MakeProfileName(block.ViewSource),
                        "TabColumn", block.DefaultColumn);
                }
            }
            this.ViewerChanged();
        }

        private void UpdateTabControlsSize()
        {
            // Matches the 455 widths in the XAML. Tab column i sits at grid column 2·i, with
            // 1-pixel separators at odd positions, so it starts i × 456 from the left.
            int columnWidth = 455;

            if (this.blockPanel == null)
                return;

            int columnCount = 0;
            while (Column(columnCount) != null)
                ++columnCount;
            int i;
            // Finds the rightmost column with tabs. If blockPanel width minus i × 456 leaves at
            // least 455, that column takes the rest of the control width (never under 455) and
            // shows the advanced-mode selector; otherwise it stays 455 without the selector.
            // Example: control 1200 wide, rightmost used column 1: 1200 − 456 = 744.
            for (i = columnCount - 1; i >= 0; --i)
            {
                AimViewerBlockTabControl column = Column(i);
                if (column != null && column.HasItems)
                {
                    if (2 * i >= this.blockPanel.ColumnDefinitions.Count)
                        break;
                    if (blockPanel.ActualWidth - i * (columnWidth + 1) >= columnWidth)
                    {
                        if (this.ActualWidth - i * (columnWidth + 1) < columnWidth)
                            blockPanel.ColumnDefinitions[2 * i].Width = new GridLength(columnWidth);
                        else
                            blockPanel.ColumnDefinitions[2 * i].Width = new GridLength(this.ActualWidth - i * (columnWidth + 1));
                        column.ShowAdvancedModeSelector = true;
                        break;
                    }
                    else
                    {
                        blockPanel.ColumnDefinitions[2 * i].Width = new GridLength(columnWidth);
                        column.ShowAdvancedModeSelector = false;
                        break;
                    }
                }
            }
            // Every column left of it is reset to 455 without the selector, while columns right of
            // it keep their width. If no column has tabs, i is −1 here and the loop does not run.
            for (i = i - 1; i >= 0; --i)
            {
                AimViewerBlockTabControl column = Column(i);
                if (column != null && 2 * i < this.blockPanel.ColumnDefinitions.Count)
                {
                    blockPanel.ColumnDefinitions[2 * i].Width = new GridLength(columnWidth);
                    column.ShowAdvancedModeSelector = false;
                }
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // Records the press position so the helper can later tell when the pointer has moved
            // far enough to start a drag.
            dragDropHelper.PreviewMouseLeftButtonDown(null, e.GetPosition(this), e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            // A non-null result means the helper has started a drag and names the element under
            // the press; otherwise the move is ignored.
            DependencyObject dobj = dragDropHelper.DragStartObject(this, e.GetPosition(this), e);
            if (dobj == null)
                return;
            // A drag starts only from inside an AimViewerBlockTabItem, and the enclosing TabItem
            // is what gets moved.
            AimViewerBlockTabItem itemControl = VisualTreeHelperEx.FindVisualParent(dobj, typeof(AimViewerBlockTabItem)) as AimViewerBlockTabItem;
            if (itemControl == null)
                return;
            TabItem tabItem = VisualTreeHelperEx.FindVisualParent(dobj, typeof(TabItem)) as TabItem;
            if (tabItem == null)
                return;
            UIElement[] dragElementArray = { tabItem };
            // Stays −1 when the tab belongs to no column; every fitting column is then offered as
            // a target.
            int sourceColumn = -1;
            for (int j = 0; Column(j) != null; ++j)
            {
                foreach (TabItem tabItemForSource in Column(j).Items)
                {
                    if (tabItemForSource == tabItem)
                    {
                        sourceColumn = j;
                    }
                }
            }
            // Offers as targets every column except the source whose right edge, (j+1) times the
            // panel width, lies inside the control.
            for (int j = 0; Panel(j) != null; ++j)
            {
                if (sourceColumn != j && Panel(j).ActualWidth * (j + 1) <= this.ActualWidth)
                {
                    Panel(j).Visibility = Visibility.Visible;
                }
                else
                {
                    Panel(j).Visibility = Visibility.Collapsed;
                }
            }
            // The overlay is shown only around the DoDragDrop call and collapsed once it returns,
            // so it covers the tab columns during the drag alone.
            this.dropPanel.Visibility = Visibility.Visible;
            dragDropHelper.DoDragDrop(itemControl, dragElementArray, tabItem);
            this.dropPanel.Visibility = Visibility.Collapsed;
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            // Tells the helper the button is up, so a press that never became a drag is dropped.
            dragDropHelper.PreviewMouseLeftButtonUp();
        }

        /// <summary>
        /// The highlight is updated first. Outside the drop region the effect is None and the
        /// helper is not consulted, so the cursor shows that no drop is possible.
        /// </summary>
        private void OnDragOver(object sender, System.Windows.DragEventArgs e)
        {
            UpdateDropRegion(e.GetPosition(this));
            if (this.InDropRegion())
                dragDropHelper.DragOver(this, e);
            else
            {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }

        private void OnDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            UpdateDropRegion(e.GetPosition(this));
            if (this.InDropRegion())
                dragDropHelper.DragEnter(this, e);
            else
            {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }

        private void OnDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            UpdateDropRegion(e.GetPosition(this));
            if (this.InDropRegion())
                dragDropHelper.DragLeave(this, e);
            else
            {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }

        /// <summary>
        /// maxColumnsWithItem ends one past the rightmost column with tabs, or 0 when all are
        /// empty. A pointer right of those columns is rejected only when one more column would not
        /// fit. Example: Column(0) 455 wide, tabs only in column 0: at control width 1000, 910 ≤
        /// 1000 so X = 600 is accepted, while at 800 the same point is rejected. The pointer is
        /// read from Mouse, not from the event.
        /// </summary>
        private bool InDropRegion()
        {
            if (this.Column(0) == null)
                return false;

            int maxColumnsWithItem = 0;
            while (this.Column(maxColumnsWithItem) != null)
            {
                ++maxColumnsWithItem;
            }
            while (maxColumnsWithItem > 0)
            {
                if (Column(maxColumnsWithItem - 1).HasItems)
                    break;
                --maxColumnsWithItem;
            }

            if (Mouse.GetPosition(this).X > Column(0).ActualWidth * maxColumnsWithItem
                && Column(0).ActualWidth * (maxColumnsWithItem + 1) > this.ActualWidth)
            {
                return false;
            }
            return true;
        }

        private void UpdateDropRegion(Point mouseCursorPoint)
        {
            if (!dragDropHelper.InDragDop) { return; }

            // Column under the pointer is X divided by panel width plus the 1-pixel separator,
            // truncated. Example: X 500, panel 455 gives 500 / 456 = 1, the second area. An index
            // past 5 matches no area, so all highlights hide.
            int column = (int)(mouseCursorPoint.X / (Panel(0).ActualWidth + 1));

            for (int j = 0; this.DropArea(j) != null; ++j)
            {
                if (column == j)
                {
                    DropArea(j).Visibility = Visibility.Visible;
                }
                else
                {
                    DropArea(j).Visibility = Visibility.Collapsed;
                }
            }
        }

        private void OnDrop(object sender, System.Windows.DragEventArgs e)
        {
            // The helper yields the dropped object; anything that is not a TabItem is ignored.
            TabItem tabItem = dragDropHelper.Drop(e) as TabItem;
            if (tabItem == null)
                return;

            if (this.Column(0) == null)
            {
                return;
            }
            // A zero-width first column means the layout has not been measured, and the width
            // checks below would be meaningless.
            if (Column(0).ActualWidth < 1.0)
            {
                return;
            }
            // For each panel index, walks up the Border ancestors of the drop point until
            // Panel(columnIndex) is found. When no panel contains the point, the loop ends with
            // columnIndex equal to 6.
            Border borderControl = null;
            int columnIndex = 0;
            for (; Panel(columnIndex) != null; ++columnIndex)
            {
                if (e.OriginalSource is Border)
                    borderControl = e.OriginalSource as Border;
                else
                    borderControl = VisualTreeHelperEx.FindVisualParent(e.OriginalSource as DependencyObject, typeof(Border)) as Border;
                while (borderControl != null)
                {
                    if (borderControl == this.Panel(columnIndex))
                        break;
                    else
                        borderControl = VisualTreeHelperEx.FindVisualParent(borderControl as DependencyObject, typeof(Border)) as Border;
                }
                if (borderControl != null)
                    break;
            }
            // Clamps to the last column, then moves left until (index+1) × panel width fits. This
            // is the same rule ViewerChanged applies, so the stored column is one the layout will
            // actually use.
            int maxColumn = 0;
            while (this.Column(maxColumn) != null && this.Panel(maxColumn) != null)
                ++maxColumn;
            if (columnIndex >= maxColumn)
                columnIndex = maxColumn - 1;
            if (columnIndex < 0)
                return;
            while (columnIndex > 0)
            {
                if (Panel(0).ActualWidth * (columnIndex + 1) <= this.ActualWidth)
                    break;
                --columnIndex;
            }

            AimViewerBlockTabControl targetColumn = this.Column(columnIndex);
            AimViewerBlockTabControl sourceColumn = null;

            // The break leaves only the inner foreach; sourceColumn keeps the column where the tab
            // was found.
            int sourceColumnIndex = 0;
            for (; this.Column(sourceColumnIndex) != null; ++sourceColumnIndex)
            {
                foreach (TabItem tabItemForSource in this.Column(sourceColumnIndex).Items)
                {
                    if (tabItemForSource == tabItem)
                    {
                        sourceColumn = this.Column(sourceColumnIndex);
                        break;
                    }
                }
            }

            if (sourceColumn == null || targetColumn == null || tabItem == null)
                return;
            // A drop on the same column changes nothing. The order inside a column always follows
            // Viewer.Children, never the drop position.
            if (sourceColumn == targetColumn)
                return;

            // Saves the new column and makes the dragged tab the stored selection of the target
            // column. The rebuild that follows moves the tab and selects it.
            AimApplication.Current.CurrentUserProfile.Set(MakeProfileName(TabItemSource(tabItem)), "TabColumn", columnIndex);

            if (this.Viewer != null)
                AimApplication.Current.CurrentUserProfile.Set(string.Format("Column{0}_{1}", columnIndex + 1,
                    MakeProfileName(this.Viewer.ViewSource)), "TabColumn", MakeProfileName(TabItemSource(tabItem)));

            this.ViewerChanged();
        }

        /// <summary>
        /// Returns the source of the tab's DelayLoadControl, or "" for a null tab, an empty tab or
        /// other content. ViewerChanged skips empty saved names, so "" never restores a selection
        /// there.
        /// </summary>
        private string TabItemSource(TabItem tabItem)
        {
            if (tabItem == null)
                return "";
            if (tabItem.Content == null)
                return "";
            if (!(tabItem.Content is DelayLoadControl))
                return "";
            DelayLoadControl dlCtrl = tabItem.Content as DelayLoadControl;
            if (dlCtrl == null)
                return "";
            return dlCtrl.Source;
        }

        /// <summary>
        /// Profile keys use '.' where the source has ';'. The name must not be null, since Replace
        /// is called on it.
        /// </summary>
        private string MakeProfileName(string name)
        {
            return name.Replace(';', '.');
        }
    }
}

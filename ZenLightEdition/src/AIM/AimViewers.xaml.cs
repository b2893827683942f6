/*
 * Keeps a TabControl in step with the AimViewer children of the Viewers panel: each viewer that is
 * not collapsed gets a tab, in panel order, whose content is a DelayLoadControl for the viewer's
 * ViewSource. Rebuilds run on DataContext changes and on each viewer's
 * ViewerPageVisibilityChanged, and both share the index-aligned tabItemList and a re-entry flag.
 * CurrentViewer maps the selected tab back to its viewer, and once Dispose has run no rebuild
 * happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimViewers.xaml
    /// </summary>
  public partial class AimViewers : Grid, IDisposable, INotifyPropertyChanged
  {
    private bool isDisposed = false;
    public event EventHandler SelectedViewerChanged;
    /// <summary>
    /// Set during UpdateViewerTabControl so that events raised while tabs are inserted or bound,
    /// which lead back into it, do not start a nested rebuild.
    /// </summary>
    private bool updateViewerTabControlRecursion = false;
    /// <summary>
    /// Entry i is the tab built for viewer i of Viewers.Children, or null while that viewer has no
    /// tab; the list only grows, one null slot per newly seen viewer.
    /// </summary>
    private List<TabItem> tabItemList;

    /// <summary>
    /// Property Changed handler
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    public AimViewers()
    {
      InitializeComponent();
      this.DataContextChanged += new DependencyPropertyChangedEventHandler(AimViewers_DataContextChanged);
      this.tabItemList = new List<TabItem>();
    }

    private void OnPaneTabControlKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key.Equals(Key.Tab))
      {
        if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
        {
          // Avialon Dockpane TabControl hates the CTRL TAB Keystroke.
          // Therefore this event is consumed.
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Matches the selected tab's DelayLoadControl Source against each viewer's ViewSource; returns
    /// null when nothing is selected, when the content is another type or when no viewer matches,
    /// and the first match in panel order wins.
    /// </summary>
    public AimViewer CurrentViewer()
    {
      TabItem tabItem = this.DocumentPanesTabControl.SelectedItem as TabItem;
      if (tabItem == null)
      {
        return null;
      }
      if (tabItem.Content == null)
      {
        return null;
      }
      if (tabItem.Content is DelayLoadControl == false)
      {
        return null;
      }
      DelayLoadControl delayLoadControl = tabItem.Content as DelayLoadControl;

      foreach (var child in this.Viewers.Children)
      {
        AimViewer imageViewer = (AimViewer)child;
        if ((imageViewer != null) && (imageViewer.ViewSource == delayLoadControl.Source))
        {
          return imageViewer;
        }
      }
      return null;
    }

    private void AimViewers_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      UpdateViewerTabControl();
    }

    private void UpdateViewerTabControl()
    {
      if (isDisposed || updateViewerTabControlRecursion)
        return;
      updateViewerTabControlRecursion = true;

      // Starting at the list length picks up only viewers appended since the last run, so each
      // viewer gets one slot and is subscribed once.
      for (int viewerIndex = this.tabItemList.Count; viewerIndex < this.Viewers.Children.Count; viewerIndex++)
      {
        this.tabItemList.Add(null);
        AimViewer viewer = this.Viewers.Children[viewerIndex] as AimViewer;
        viewer.ViewerPageVisibilityChanged += new EventHandler(AimViewers_ViewerPageVisibilityChanged);
      }

      //Sometimes an update fails. Therefore a loop is necessary.
      bool dirty = true;
      // Each pass fixes mismatches in panel order and sets dirty on any insert or removal; the
      // loop ends on a pass that changes nothing. Example: viewers A, B, C with B collapsed and no
      // tabs yet: pass one inserts A at 0, skips B and inserts C at 1, then pass two finds both in
      // place and stops.
      while (dirty)
      {
        dirty = false;
        // Position where the next visible viewer's tab belongs; collapsed viewers do not advance
        // it.
        int docPaneIndex = 0;

        for (int viewerIndex = 0; viewerIndex < this.tabItemList.Count; viewerIndex++)
        {
          ExtendedTabItem tabItemCurrentIndex = null;
          AimViewer viewer = this.Viewers.Children[viewerIndex] as AimViewer;

          if (viewer.ViewerVisibility == Visibility.Collapsed)
          {
            //Viewer should be removed from the TabControl.
            if (this.tabItemList[viewerIndex] != null)
            {
              //TabItems container viewer but should be collapsed
              RemoveViewerTabItem(viewerIndex);
              dirty = true;
              continue;
            }
            //TabItems container not viewer an nothing to do
            continue;
          }

          bool isRecent = false;
          // Past the end of the items the tab is appended; otherwise, if another item sits here,
          // this viewer's tab is removed and rebuilt rather than moved. RemoveViewerTabItem
          // accepts the null slot of a viewer that has no tab yet.
          if (docPaneIndex >= DocumentPanesTabControl.Items.Count)
          {
            isRecent = true;
          }
          else if (this.tabItemList[viewerIndex] != DocumentPanesTabControl.Items[docPaneIndex])
          {
            RemoveViewerTabItem(viewerIndex);
            isRecent = true;
          }
          if (isRecent == true)
          {
            dirty = true;
            if (this.tabItemList[viewerIndex] == null)
            {
              // The Visibility and IsSelected bindings use the viewer's property paths with the
              // DataContext as explicit source, so the data model can hide or select the tab.
              tabItemCurrentIndex = new ExtendedTabItem();
              tabItemCurrentIndex.DataContext = this.DataContext;
              tabItemCurrentIndex.SetValue(DockPanel.DockProperty, Dock.Top);
              tabItemCurrentIndex.Header = viewer.Text;
              tabItemCurrentIndex.Content = new DelayLoadControl(viewer.ViewSource);
              if (!string.IsNullOrEmpty(viewer.VisibilityBinding))
              {
                Binding b2 = new Binding(viewer.VisibilityBinding);
                b2.Source = this.DataContext;
                BindingOperations.SetBinding(tabItemCurrentIndex, TabItem.VisibilityProperty, b2);
              }
              if (!string.IsNullOrEmpty(viewer.SelectedBinding))
              {
                Binding b4 = new Binding(viewer.SelectedBinding);
                b4.Source = this.DataContext;
                BindingOperations.SetBinding(tabItemCurrentIndex, TabItem.IsSelectedProperty, b4);
              }
              if (!string.IsNullOrEmpty(viewer.IconSource))
              {
                DelayLoadControl iconControl = new DelayLoadControl(viewer.IconSource);
                if (iconControl != null)
                {
                  iconControl.Height = 20;
                  tabItemCurrentIndex.Icon = iconControl;
                }
              }
              this.tabItemList[viewerIndex] = tabItemCurrentIndex;
            }
            DocumentPanesTabControl.Items.Insert(docPaneIndex, this.tabItemList[viewerIndex]);
          }
          docPaneIndex++;
        }
      }
      this.updateViewerTabControlRecursion = false;
    }

    /// <summary>
    /// Walks backwards so removals do not shift items still to be checked, then disposes the tab's
    /// descendants and clears the slot; with a null slot nothing matches and DisposeChildren
    /// returns at once.
    /// </summary>
    private void RemoveViewerTabItem(int tabItemindex)
    {
      // The viewer has to be removed from the viewer tab control
      for (int tabItemListIndex = this.DocumentPanesTabControl.Items.Count - 1; tabItemListIndex >= 0; tabItemListIndex--)
      {
        if (this.DocumentPanesTabControl.Items[tabItemListIndex] == this.tabItemList[tabItemindex])
        {
          this.DocumentPanesTabControl.Items.Remove(this.tabItemList[tabItemindex]);
        }
      }

      TabItem removedTabItem = this.tabItemList[tabItemindex];
      if (removedTabItem != null)
      {
        DependencyObject removedContent = removedTabItem.Content as DependencyObject;
        removedTabItem.Content = null;
        DisposeChildren(removedContent);
        if (removedContent is IDisposable)
        {
          (removedContent as IDisposable).Dispose();
        }
      }
      DisposeChildren(removedTabItem);
      this.tabItemList[tabItemindex] = null;
    }

    private void AimViewers_PaneSelectionChanged(object sender, SelectionChangedEventArgs args)
    {
      if (SelectedViewerChanged != null)
      {
        // Raised only when something was selected, not when the selection was merely cleared.
        if (args.AddedItems.Count > 0)
        {
          {
            SelectedViewerChanged(this, new EventArgs());
          }
        }
      }
    }

    private void AimViewers_ViewerPageVisibilityChanged(object sender, EventArgs args)
    {
      UpdateViewerTabControl();
    }

    /// <summary>
    /// Disposes the instance and frees all resources.
    /// </summary>
    public void Dispose()
    {
      if (isDisposed == true)
        return;

      // Set first so that events during teardown cannot trigger a rebuild.
      isDisposed = true;
      this.DocumentPanesTabControl.SelectionChanged -= new SelectionChangedEventHandler(AimViewers_PaneSelectionChanged);
      foreach (var child in this.Viewers.Children)
      {
        AimViewer aimViewer = (AimViewer)child;
        aimViewer.ViewerPageVisibilityChanged -= new EventHandler(AimViewers_ViewerPageVisibilityChanged);
      }

      for (int viewerIndex = 0; viewerIndex < this.tabItemList.Count; viewerIndex++)
      {
        TabItem item = this.tabItemList[viewerIndex];
        if (item != null)
        {
          DelayLoadControl delayLoadControl = item.Content as DelayLoadControl;
          if (delayLoadControl != null)
          {
            DisposeChildren(delayLoadControl);
          }
          item.DataContext = null;
        }
      }
      this.DocumentPanesTabControl.Items.Clear();
    }
    /// <summary>
    /// Disposes IDisposable descendants depth first, children before parents, but never the root.
    /// It follows the visual tree when there are visual children and otherwise the logical tree,
    /// which reaches the content of elements never rendered, such as a tab that was never shown.
    /// </summary>
    public static void DisposeChildren(DependencyObject control)
    {
      if (control == null)
        return;

      int childCnt = (control is Visual || control is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetChildrenCount(control) : 0;
      if (childCnt < 1)
      {
        foreach (object child in LogicalTreeHelper.GetChildren(control))
        {
          DependencyObject childDepObj = child as DependencyObject;
          if (childDepObj != null)
          {
            DisposeChildren(childDepObj);
          }
          if (child is IDisposable)
          {
            (child as IDisposable).Dispose();
          }
        }
        return;
      }
      for (int i = 0; i < childCnt; i++)
      {
        var child = VisualTreeHelper.GetChild(control, i);
        if (child != null)
        {
          DisposeChildren(child);
          if (child is IDisposable)
          {
            (child as IDisposable).Dispose();
          }
        }
      }
    }
  }
}

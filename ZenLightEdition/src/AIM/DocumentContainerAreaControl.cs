/*
 * Arranges the application's open documents into up to three side-by-side DocumentContainerControl
 * columns, each bound to its own inner ObservableCollection of AimViewers kept in
 * documentProviderCollections. The current position of the default collection view over that outer
 * collection is the index of the container with document focus, and most update methods read it.
 * New application documents are added to the focused container, removed ones are taken out of
 * every container and disposed, and drag-and-drop moves a viewer item between containers. Changing
 * ContainerCount merges items from hidden containers into the last visible one and resizes columns
 * and splitters, while the viewer block areas below follow each container's selected viewer. Once
 * loaded, View menu items are bound to the static commands, and every executed command ends by
 * refreshing their check marks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;

using IxbeRia.Controls;
using IxbeRia.AIM.Viewer;
using IxbeRia.Utilities;
using IxbeRia.App;

using Forms=System.Windows.Forms;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for DocumentContainerAreaControl.xaml
    /// </summary>
    public partial class DocumentContainerAreaControl : ContentControl
    {
        #region Commands

        /// <summary>
        /// Every command is bound in the constructor to the single handler
        /// cmdBindingWindow_Executed, which tells them apart by reference. All are also attached
        /// to View menu items by header text in the Loaded handler.
        /// </summary>
        public static RoutedCommand ContainerSettingsCommand = new RoutedCommand();
        public static RoutedCommand ContainerCount1Command = new RoutedCommand();
        public static RoutedCommand ContainerCount2Command = new RoutedCommand();
        public static RoutedCommand ContainerCount3Command = new RoutedCommand();
        public static RoutedCommand AutoContainerModeCommand = new RoutedCommand();
        public static RoutedCommand PreviewModeSmallCommand = new RoutedCommand();
        public static RoutedCommand PreviewModeLargeCommand = new RoutedCommand();
        public static RoutedCommand PreviewModeNonCommand = new RoutedCommand();
        public static RoutedCommand MultiViewOptionsAreaCommand = new RoutedCommand();
        public static RoutedCommand SingleViewOptionsAreaCommand = new RoutedCommand();
        public static RoutedCommand GlobalProModeCommand = new RoutedCommand();
        #endregion

        /// <summary>
        /// Outer list holding one inner collection per container index, created lazily by
        /// ProviderCollection. The constructor loop fills indexes 0 to 2 before anything reads the
        /// default view, and the view's CurrentPosition over this list marks the focused container.
        /// </summary>
        ObservableCollection<ObservableCollection<AimViewers>> documentProviderCollections;

        /// <summary>
        /// Returned as the same array instance by DocumentsContainers; nothing in this class
        /// changes its values.
        /// </summary>
        int[] documentsContainers = new int[] { 1, 2, 3 };

        Thickness collapseAreaMargin = new Thickness(0);

        /// <summary>
        /// Carries drag state between the preview mouse overrides and the drag and drop handlers;
        /// its ContainerType is set to DocumentContainerControl in the constructor.
        /// </summary>
        DragDropHelper dargDropHelper;
        /// <summary>
        /// Backing field for IsMaximizedOver2Screens; read by UpdateContainer1Over2Screens on every
        /// layout pass while it is true.
        /// </summary>
        bool isMaximizedOver2Screens;
        /// <summary>
        /// Plain backing field for AutoContainerMode, so the property raises no change notification
        /// and menu check marks follow it only through UpdateViewCheckBoxes.
        /// </summary>
        bool autoContainerMode;

        /// <summary>
        /// Returns the inner collection for a container index, first appending empty collections
        /// until the index exists. For example, the first call with index 2 on an empty outer list
        /// adds three collections and returns the third.
        /// </summary>
        ObservableCollection<AimViewers> ProviderCollection(int index)
        {
            // A negative index gives null; this is the case when the outer view's CurrentPosition
            // is -1 because it has no current item.
            if (index < 0) return null;
            if (documentProviderCollections == null) documentProviderCollections = new ObservableCollection<ObservableCollection<AimViewers>>();
            while (index >= documentProviderCollections.Count)
            {
                documentProviderCollections.Add(new ObservableCollection<AimViewers>());
            }

            return documentProviderCollections[index];
        }
        /// <summary>
        /// Maps indexes 0 to 2 to the three containers and gives null otherwise; loops of the form
        /// Container(i) != null rely on that null to stop after the third container.
        /// </summary>
        DocumentContainerControl Container(int index)
        {
            switch (index)
            {
                case 0: return documentContainerControl1;
                case 1: return documentContainerControl2;
                case 2: return documentContainerControl3;
            }
            return null;
        }
        /// <summary>
        /// Block areas share their index with the containers, so ViewerBlocks(i) sits below
        /// Container(i) in grid row 2.
        /// </summary>
        AimViewerBlockAreaControl ViewerBlocks(int index)
        {
            switch (index)
            {
                case 0: return viewerBlockAreaControl1;
                case 1: return viewerBlockAreaControl2;
                case 2: return viewerBlockAreaControl3;
            }
            return null;
        }
        /// <summary>
        /// Column index i is the grid column of Container(i); the splitter columns in between are
        /// not returned here.
        /// </summary>
        ColumnDefinition Column(int index)
        {
            switch (index)
            {
                case 0: return documentsColumn1;
                case 1: return documentsColumn2;
                case 2: return documentsColumn3;
            }
            return null;
        }

        /// <summary>
        /// Splitter(i) stands between Container(i) and Container(i + 1). Index -1 returns null,
        /// which UpdateContainerCount uses when it asks for the splitter left of the first column.
        /// </summary>
        FrameworkElement Splitter(int index)
        {
            switch (index)
            {
                case 0: return gridSplitter1;
                case 1: return gridSplitter2;
            }
            return null;
        }



        /// <summary>
        /// Setup order matters: the inner collections must exist before the outer view is fetched,
        /// and the mode and count updates run before the menu is wired in Loaded.
        /// </summary>
        public DocumentContainerAreaControl()
        {
            InitializeComponent();

            dargDropHelper = new DragDropHelper();
            dargDropHelper.ContainerType = typeof(DocumentContainerControl);

            // Binding each container here creates documentProviderCollections with its three
            // entries, so the GetDefaultView call below receives a filled list.
            for (int i = 0; Container(i) != null; i++)
            {
                Container(i).ItemsSource = ProviderCollection(i);

                // The ThumbnailPreviewMode callback only runs on a change, so the starting value
                // is copied to each container by hand.
                Container(i).ThumbnailPreviewMode = this.ThumbnailPreviewMode;

                Container(i).PreviewMouseLeftButtonDown += new MouseButtonEventHandler(documentContainerControl_PreviewMouseLeftButtonDown);
                Container(i).SelectedViewerChanged += new EventHandler(Container_SelectedViewerChanged);
            }

            // Restores the advanced mode from the user profile under the same section and key that
            // AdvanceModeContainer_Changed writes.
            advancedContainer.ShowAdvancedMode = ObbevikApplication.Current.CurrentUserProfile.GetBool("ViewerBlocks", "AdvancedMode", false);

            // GetDefaultView returns the same view for the same collection on every call, so every
            // method that fetches it shares one current position, the focused container index.
            ICollectionView list = CollectionViewSource.GetDefaultView(documentProviderCollections);
            if (list != null)
            {
                list.CurrentChanged += new EventHandler(collectionView_CurrentChanged);
            }

            // Both updates read dependency properties that already hold their defaults, so the
            // initial column widths and block area visibility match those defaults.
            UpdateViewOptionsAreaMode();
            UpdateContainerCount();

            CommandBinding cmdbinding;

            // Each binding handles Executed only; with no CanExecute handler the commands stay
            // enabled while this control is in the route.
            cmdbinding = new CommandBinding(ContainerSettingsCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(ContainerCount1Command);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(ContainerCount2Command);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(ContainerCount3Command);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(AutoContainerModeCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(PreviewModeSmallCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(PreviewModeLargeCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(PreviewModeNonCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(SingleViewOptionsAreaCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            cmdbinding = new CommandBinding(MultiViewOptionsAreaCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);
            
            cmdbinding = new CommandBinding(GlobalProModeCommand);
            cmdbinding.Executed += new ExecutedRoutedEventHandler(cmdBindingWindow_Executed);
            CommandBindings.Add(cmdbinding);

            // Sets the splitter top margin for the starting preview mode, since the
            // ThumbnailPreviewMode callback has not run yet.
            UpdateGridSplitter();

            UpdateCurrentFocus();
            UpdateViewBlocks();

            // Application-wide events keep document focus and container contents in step with the
            // application's current document and document list.
            AimApplication.Current.CurrentDocumentChanged += new EventHandler(Documents_CurrentChanged);

          

            AimApplication.Current.Documents.CollectionChanged += new NotifyCollectionChangedEventHandler(Documents_CollectionChanged);

            // Only the ShowAdvancedMode change is acted on in the handler; other property names
            // are ignored.
            advancedContainer.DependencyPropertyChanged += new PropertyChangedEventHandler(AdvanceModeContainer_Changed);

            // Menu wiring waits for Loaded because it reads the main window's menu.
            this.Loaded += new RoutedEventHandler(DocumentContainerAreaControl_Loaded);
        }

        /// <summary>
        /// Handles the Loaded event of the DocumentContainerAreaControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void DocumentContainerAreaControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Handling the MainWindow specific logic, the menu.items for a menu should all be update from here.
            foreach (object obj in (((Application.Current.MainWindow as MainWindow).menu.Menu.Items)))
            {
                // Only a top-level MenuItem whose header text is exactly "_View" is searched, and
                // its children are matched by exact header text. An item whose header matches no
                // case keeps its command, so it is neither bound here nor given a check mark
                // later.
                if (obj is MenuItem)
                {
                    if ((obj as MenuItem).Header.ToString() == "_View")
                    {
                        foreach (object item in (obj as HeaderedItemsControl).Items)
                        {
                            if (item is MenuItem)
                            {
                                MenuItem mItem = item as MenuItem;

                                switch (mItem.Header.ToString())
                                {
                                    case "Text View":
                                        mItem.Command = PreviewModeNonCommand;
                                        // CommandTarget set to this routes the command to this
                                        // control's bindings even when keyboard focus is elsewhere
                                        // in the window.
                                        mItem.CommandTarget = this;
                                        break;
                                    case "Small Thumbnail View":
                                        mItem.Command = PreviewModeSmallCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "Large Thumbnail View":
                                        mItem.Command = PreviewModeLargeCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "1 Container":
                                        mItem.Command = ContainerCount1Command;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "2 Container":
                                        mItem.Command = ContainerCount2Command;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "3 Container":
                                        mItem.Command = ContainerCount3Command;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "Automatically layout container":
                                        mItem.Command = AutoContainerModeCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "Separate view Controls":
                                        mItem.Command = MultiViewOptionsAreaCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "Shared view Controls":
                                        mItem.Command = SingleViewOptionsAreaCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "'Show all' (global)":
                                        mItem.Command = GlobalProModeCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    case "Container Settings":
                                        mItem.Command = ContainerSettingsCommand;
                                        mItem.CommandTarget = this;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // Check marks can only be set now, because UpdateViewCheckBoxes finds the menu items
            // by the commands just assigned.
            UpdateViewCheckBoxes();
        }

        /// <summary>
        /// Sets the global pro mode.
        /// </summary>
        private void SetGlobalProMode()
        {
            // Inverts the current value rather than setting it, so executing GlobalProModeCommand
            // twice restores the previous state; the check mark reads the value back afterwards.
            ObbevikApplication.Current.GlobalProMode = !ObbevikApplication.Current.GlobalProMode;
        }

        /// <summary>
        /// Only Add, Remove and Reset are handled; other actions leave the containers as they are.
        /// </summary>
        void Documents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ObservableCollection<AimViewers> list;
            ICollectionView collection;
            int i, iItem;
            AimViewers item;
            DataSourceProvider p;

            // Each added provider is wrapped in a new AimViewers and appended to the container
            // that currently has document focus. For example, with the outer view at position 1, a
            // new document lands in the second container.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                for (iItem = 0; iItem < e.NewItems.Count; iItem++)
                {
                    p = e.NewItems[iItem] as DataSourceProvider;

                    // The outer view is fetched again for each added item; if there is none, or
                    // its position is -1, the loop stops and no wrappers are made for the
                    // remaining new items.
                    collection = CollectionViewSource.GetDefaultView(documentProviderCollections);
                    if (collection == null) 
                        break;
                    list = ProviderCollection(collection.CurrentPosition);
                    if (list == null) 
                        break;
                    // The wrapper's DataContext is the provider itself, which is how the Remove
                    // branch, Documents_CurrentChanged and OnDrop find it again.
                    item = new AimViewers();
                    item.DataContext = p;
                    list.Add(item);
                    collection = CollectionViewSource.GetDefaultView(list);
                    if (collection == null) 
                        break;
                    // Making the new wrapper current in its container's view selects the new
                    // document there.
                    collection.MoveCurrentTo(item);
                }
                // Block areas and the view options layout are refreshed once, after all new items
                // have been placed.
                this.UpdateViewBlocks();
                this.UpdateViewOptionsAreaMode();
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Every container is searched for each removed provider, and every wrapper whose
                // DataContext is that same reference is removed and disposed, including any
                // duplicates.
                foreach (DataSourceProvider oldItem in e.OldItems)
                {
                    for (i = 0; this.Container(i) != null; i++)
                    {
                        list = ProviderCollection(i);
                        // Walking backwards lets items be removed by position without skipping the
                        // element that follows a removed one.
                        for (iItem = list.Count - 1; iItem >= 0; iItem--)
                        {
                            item = list[iItem];
                            if (item.DataContext == oldItem)
                            {
                                list.Remove(item);
                                item.Dispose();
                            }
                        }
                    }
                }
                this.UpdateViewBlocks();
                this.UpdateViewOptionsAreaMode();
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset empties each container's list, disposes every wrapper and refreshes the
                // view blocks and view options layout.
                for (i = 0; this.Container(i) != null; i++)
                {
                    list = ProviderCollection(i);
                    for (iItem = list.Count - 1; iItem >= 0; iItem--)
                    {
                        item = list[iItem];
                        list.Remove(item);
                        item.Dispose();
                    }
                }
                this.UpdateViewBlocks();
                this.UpdateViewOptionsAreaMode();
            }
        }
        /// <summary>
        /// Moves document focus to the container that holds the application's current document,
        /// then updates the view options layout.
        /// </summary>
        void Documents_CurrentChanged(object sender, EventArgs e)
        {
            DocumentContainerControl c;

            DocumentContainerControl container = null;

            // The break below leaves only the inner foreach, so scanning goes on through the later
            // containers and the last container holding the document is the one used.
            for (int i = 0; this.Container(i) != null; i++)
            {
                c = this.Container(i);

                foreach (AimViewers item in c.Items)
                {
                    if (item.DataContext == AimApplication.Current.CurrentDocument)
                    {
                        container = c;
                        break;
                    }
                }
            }

            // With no container holding the document, focus stays where it is. Otherwise
            // UpdateDocumentFocus resets the application's current document from that container's
            // selected item.
            if (container != null)
                UpdateDocumentFocus(container);

            this.UpdateViewOptionsAreaMode();
        }




        /// <summary>
        /// Block areas show their container's current viewer, so a new selection in any container
        /// refreshes them all.
        /// </summary>
        void Container_SelectedViewerChanged(object sender, EventArgs e)
        {
            UpdateViewBlocks();
            UpdateViewOptionsAreaMode();
        }



        void AdvanceModeContainer_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowAdvancedMode")
            {
                // Persists the new value under the key the constructor reads at startup.
                ObbevikApplication.Current.CurrentUserProfile.Set("ViewerBlocks", "AdvancedMode", advancedContainer.ShowAdvancedMode);
            }
        }

        /// <summary>
        /// Gives document focus to the container at the outer view's current position and syncs the
        /// rest through UpdateDocumentFocus.
        /// </summary>
        internal void UpdateCurrentFocus()
        {
            DocumentContainerControl container;

            ICollectionView collection = CollectionViewSource.GetDefaultView(documentProviderCollections);
            if (collection == null) return;

            container = null;
            // If that container is empty the method returns before clearing any flags, so the
            // previous container keeps its focus mark.
            if (Container(collection.CurrentPosition) != null)
            {
                container = Container(collection.CurrentPosition);
                if (container.Items.Count < 1) return;
            }

            // With a position of -1 every flag is cleared and UpdateDocumentFocus receives null,
            // which only clears them again.
            for (int i = 0; this.Container(i) != null; i++)
            {
                Container(i).HasDocumentFocus = false;
            }


            if (Container(collection.CurrentPosition) != null)
            {
                container = Container(collection.CurrentPosition);
                container.HasDocumentFocus = true;
            }

            UpdateDocumentFocus(container);
        }

        /// <summary>
        /// Runs whenever the outer view's current position moves, including the MoveCurrentTo call
        /// inside UpdateDocumentFocus, which re-enters UpdateCurrentFocus.
        /// </summary>
        void collectionView_CurrentChanged(object sender, EventArgs e)
        {
            UpdateCurrentFocus();
        }

        /// <summary>
        /// While true, the first container's LayoutUpdated drives UpdateContainer1Over2Screens on
        /// every layout pass. Setting it false detaches that handler and restores the normal column
        /// widths through UpdateContainerCount.
        /// </summary>
        public bool IsMaximizedOver2Screens
        {
            get
            {
                return isMaximizedOver2Screens;
            }
            set
            {
                isMaximizedOver2Screens = value;
                if (isMaximizedOver2Screens)
                {
                    documentContainerControl1.LayoutUpdated += new EventHandler(DocumentContainerAreaControl_LayoutUpdated);
                }
                else
                {
                    // Removing a newly created delegate works because delegates with the same
                    // target and method compare equal.
                    documentContainerControl1.LayoutUpdated -= new EventHandler(DocumentContainerAreaControl_LayoutUpdated);
                    UpdateContainerCount();
                }
            }
        }

        /// <summary>
        /// In automatic mode, with the window maximized across two screens and more than one
        /// container shown, fixes the first column's width so it ends at the right edge of the main
        /// window's monitor working area.
        /// </summary>
        internal void UpdateContainer1Over2Screens()
        {
            if (!AutoContainerMode) return;
            if (!isMaximizedOver2Screens) return;

            if (ContainerCount > 1)
            {
                // The offset is measured from the main window's origin, not the screen's.
                Point pMW = this.TranslatePoint(new Point(0.0d, 0.0d), Application.Current.MainWindow);

                // Screen.FromHandle picks the monitor that holds the largest part of the main
                // window.
                System.Windows.Forms.Screen monitor = Forms.Screen.FromHandle(new WindowInteropHelper(Application.Current.MainWindow).Handle);
                if (monitor != null)
                {
                    // Example: working area width 1920 and the control at X = 50 in the main
                    // window give the first column a fixed 1870-unit width instead of a star
                    // width.
                    double width = (Double)(monitor.WorkingArea.Width - pMW.X);
                    documentsColumn1.Width = new GridLength(width);
                }
            }
        }

        /// <summary>
        /// Attached only while IsMaximizedOver2Screens is true, and fires after every layout pass
        /// of the first container.
        /// </summary>
        private void DocumentContainerAreaControl_LayoutUpdated(object sender, EventArgs e)
        {
            UpdateContainer1Over2Screens();
        }


        /// <summary>
        /// Turning the mode on reapplies the column layout and locks both splitters. Turning it off
        /// only unlocks them and keeps the current widths.
        /// </summary>
        public bool AutoContainerMode
        {
            get
            {
                return autoContainerMode;
            }
            set
            {
                autoContainerMode = value;
                if (autoContainerMode)
                {
                    UpdateContainerCount();
                    gridSplitter1.IsEnabled = false;
                    gridSplitter2.IsEnabled = false;
                }
                else
                {
                    gridSplitter1.IsEnabled = true;
                    gridSplitter2.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Preview mode shared by all three containers; its default is Non.
        /// </summary>
        public ThumbnailPreviewMode ThumbnailPreviewMode
        {
            get { return (ThumbnailPreviewMode)GetValue(ThumbnailPreviewModeProperty); }
            set { SetValue(ThumbnailPreviewModeProperty, value); }
        }

        /// <summary>
        /// The change callback pushes the value to every container and moves the splitter margin,
        /// so setting this property is all a caller needs to do.
        /// </summary>
        public static readonly DependencyProperty ThumbnailPreviewModeProperty =
            DependencyProperty.Register("ThumbnailPreviewMode", typeof(ThumbnailPreviewMode), typeof(DocumentContainerAreaControl),
                new UIPropertyMetadata(ThumbnailPreviewMode.Non, new PropertyChangedCallback(ThumbnailPreviewMode_Changed)));

        /// <summary>
        /// Copies the new mode to each container and resizes the splitter top margin to match.
        /// </summary>
        static void ThumbnailPreviewMode_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DocumentContainerAreaControl c = d as DocumentContainerAreaControl;
            if (c == null) return;

            c.documentContainerControl1.ThumbnailPreviewMode = c.ThumbnailPreviewMode;
            c.documentContainerControl2.ThumbnailPreviewMode = c.ThumbnailPreviewMode;
            c.documentContainerControl3.ThumbnailPreviewMode = c.ThumbnailPreviewMode;

            c.UpdateGridSplitter();
        }

        /// <summary>
        /// Central focus routine: marks the given container, points the outer view at it and sets
        /// the application's current document from its selected item. An empty container is ignored
        /// and nothing changes. A null argument only clears every focus flag.
        /// </summary>
        public void UpdateDocumentFocus(DocumentContainerControl currentDocumentContainerControl)
        {
            if (currentDocumentContainerControl != null)
                if (currentDocumentContainerControl.Items.Count < 1) return;

            for (int i = 0; this.Container(i) != null; i++)
            {
                Container(i).HasDocumentFocus = false;
            }

            if (currentDocumentContainerControl != null)
            {
                currentDocumentContainerControl.HasDocumentFocus = true;

                // MoveCurrentTo with the container's inner collection, which is an element of the
                // outer list, sets the outer CurrentPosition to that container's index; for
                // example, the third container gives position 2.
                ICollectionView collection = CollectionViewSource.GetDefaultView(documentProviderCollections);
                if (collection != null)
                {
                    collection.MoveCurrentTo(
                        currentDocumentContainerControl.ItemsSource);
                }


                // The container's own view holds its selected viewer, and that viewer's provider
                // becomes the application's current document, or null when nothing is current.
                collection = CollectionViewSource.GetDefaultView(currentDocumentContainerControl.ItemsSource);
                if (collection != null)
                {
                    AimViewers viewer = (AimViewers)collection.CurrentItem;
                    if (viewer == null)
                        AimApplication.Current.CurrentDocument = null;
                    else
                        AimApplication.Current.CurrentDocument = viewer.DataContext as DataSourceProvider;

                    // Block areas are refreshed only when the container's view exists.
                    UpdateViewBlocks();
                }
            }
        }

        /// <summary>
        /// Sets the View menu check marks from the current property values; the items are found by
        /// the commands assigned in the Loaded handler, so menu item headers play no part here.
        /// </summary>
        public void UpdateViewCheckBoxes()
        {
            object item;

            foreach (object obj in (((Application.Current.MainWindow as MainWindow).menu.Menu.Items)))
            {
                if (obj is MenuItem)
                {
                    if ((obj as MenuItem).Header.ToString() == "_View")
                    {
                        foreach (object obj2 in (obj as HeaderedItemsControl).Items)
                        {
                            if (obj2 is MenuItem)
                            {
                                MenuItem mItem = obj2 as MenuItem;
                                if (mItem == null) continue;

                                item = mItem as MenuItem;
                                if (((MenuItem)item).Command != null)
                                {
                                    // The first chain covers the three preview modes; the second
                                    // chain below covers the layout commands.
                                    if (((MenuItem)item).Command.Equals(PreviewModeNonCommand))
                                    {
                                        ((MenuItem)item).IsChecked = (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Non);
                                    }
                                    else if (((MenuItem)item).Command.Equals(PreviewModeSmallCommand))
                                    {
                                        ((MenuItem)item).IsChecked = (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Small);
                                    }
                                    else if (((MenuItem)item).Command.Equals(PreviewModeLargeCommand))
                                    {
                                        ((MenuItem)item).IsChecked = (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Large);
                                    }
                                    else if (((MenuItem)item).Command.Equals(ContainerCount1Command))
                                    {
                                        ((MenuItem)item).IsChecked = (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Large);
                                    }

                                    // thisControl is the x:Name of this control in its XAML, so
                                    // these reads address the same instance's properties.
                                    if (this.thisControl != null)
                                    {
                                        if (((MenuItem)item).Command.Equals(ContainerCount1Command))
                                        {
                                            ((MenuItem)item).IsChecked = (this.thisControl.ContainerCount == 1);
                                        }
                                        else if (((MenuItem)item).Command.Equals(ContainerCount2Command))
                                        {
                                            ((MenuItem)item).IsChecked = (this.thisControl.ContainerCount == 2);
                                        }
                                        else if (((MenuItem)item).Command.Equals(ContainerCount3Command))
                                        {
                                            ((MenuItem)item).IsChecked = (this.thisControl.ContainerCount == 3);
                                        }
                                        else if (((MenuItem)item).Command.Equals(AutoContainerModeCommand))
                                        {
                                            ((MenuItem)item).IsChecked = (this.thisControl.AutoContainerMode);
                                        }
                                        else if (((MenuItem)item).Command.Equals(MultiViewOptionsAreaCommand))
                                        {
                                            ((MenuItem)item).IsChecked = (this.thisControl.ViewOptionsAreaMode == ViewOptionsAreaMode.Multi);
                                        }
                                        else if (((MenuItem)item).Command.Equals(SingleViewOptionsAreaCommand))
                                        {
                                            ((MenuItem)item).IsChecked = (this.thisControl.ViewOptionsAreaMode == ViewOptionsAreaMode.Single);
                                        }

                                        // Checked separately from the chain above because the
                                        // global flag lives on the application, not on this
                                        // control.
                                        if (((MenuItem)item).Command.Equals(GlobalProModeCommand))
                                        { 
                                            ((MenuItem)item).IsChecked = (ObbevikApplication.Current.GlobalProMode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clicking inside a container that lacks document focus gives it focus during the
        /// tunnelling phase, before its children handle the click; UpdateDocumentFocus ignores
        /// empty containers.
        /// </summary>
        private void documentContainerControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DocumentContainerControl source = sender as DocumentContainerControl;
            if (source != null)
                if (!source.HasDocumentFocus)
                {
                    UpdateDocumentFocus(source);
                }
        }

        #region CommandExecuted

        /// <summary>
        /// Applies the executed command by comparing it against each static command; each property
        /// setter then runs its own change callback to update the layout.
        /// </summary>
        private void cmdBindingWindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == PreviewModeSmallCommand)
            {
                this.ThumbnailPreviewMode = ThumbnailPreviewMode.Small;
            }
            else if (e.Command == PreviewModeLargeCommand)
            {
                this.ThumbnailPreviewMode = ThumbnailPreviewMode.Large;
            }
            else if (e.Command == PreviewModeNonCommand)
            {
                this.ThumbnailPreviewMode = ThumbnailPreviewMode.Non;
            }
            else if (e.Command == ContainerCount1Command)
            {
                // Setting ContainerCount to the value it already holds does not run
                // ContainerCount_Changed, so the layout is not reapplied.
                this.ContainerCount = 1;
            }
            else if (e.Command == ContainerCount2Command)
            {
                this.ContainerCount = 2;
            }
            else if (e.Command == ContainerCount3Command)
            {
                this.ContainerCount = 3;
            }
            else if (e.Command == AutoContainerModeCommand)
            {
                // Toggles, matching the single checkable "Automatically layout container" menu
                // item.
                this.AutoContainerMode = !(this.AutoContainerMode);
            }
            else if (e.Command == SingleViewOptionsAreaCommand)
            {
                ViewOptionsAreaMode = ViewOptionsAreaMode.Single;
            }
            else if (e.Command == MultiViewOptionsAreaCommand)
            {
                ViewOptionsAreaMode = ViewOptionsAreaMode.Multi;
            }
            else if (e.Command == ContainerSettingsCommand)
            {
                // Each execution opens a new window that is not modal, owned by the main window
                // and placed at the mouse position returned by Mouse.GetPosition(null).
                WindowFrame win1 = new WindowFrame();
                win1.Owner = Application.Current.MainWindow;
                win1.DataContext = thisControl;
                win1.Title = "Container Settings";
                Point mouse = Mouse.GetPosition(null);
                win1.Left = mouse.X;
                win1.Top = mouse.Y;

                // The settings content inherits this control as its DataContext through the
                // window.
                ContainerSettingsControl ct = new ContainerSettingsControl();
                win1.Content = ct;
                win1.Show();
            }
            else if (e.Command == GlobalProModeCommand)
            {
                SetGlobalProMode();
            }

            // Check marks are not bound to the properties, so they are refreshed after every
            // command.
            UpdateViewCheckBoxes();
        }
        #endregion

        /// <summary>
        /// Returns the same array instance on every call.
        /// </summary>
        public int[] DocumentsContainers
        {
            get { return documentsContainers; }
        }

        /// <summary>
        /// Number of visible containers; the commands only set 1, 2 or 3, and the default is 1.
        /// </summary>
        public int ContainerCount
        {
            get
            {
                return (int)this.GetValue(ContainerCountProperty);
            }
            set
            {
                this.SetValue(ContainerCountProperty, value);
            }
        }

        /// <summary>
        /// The change callback redistributes items and resizes columns whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty ContainerCountProperty =
            DependencyProperty.Register("ContainerCount", typeof(int), typeof(DocumentContainerAreaControl),
                new UIPropertyMetadata(1, new PropertyChangedCallback(ContainerCount_Changed)));

        /// <summary>
        /// Forwards every change to UpdateContainerCount on the same instance.
        /// </summary>
        static void ContainerCount_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DocumentContainerAreaControl c = d as DocumentContainerAreaControl;
            if (d == null) return;

            c.UpdateContainerCount();
        }

        /// <summary>
        /// Moves the items of hidden containers into the last visible one, then sets column widths,
        /// splitter widths and focus for the new count.
        /// </summary>
        internal void UpdateContainerCount()
        {
            IList[] lists;
            int i, j;

            // Counts the containers, three, to size the list array.
            for (i = 0; Container(i) != null; i++)
                ;
            lists = new IList[i];
            for (i = 0; i < lists.GetLength(0); i++)
                lists[i] = Container(i).ItemsSource as IList;

            // The merge runs only when some containers are hidden, that is for a count of 1 or 2.
            // Example: with count 2, the third container's items are appended to the second
            // container's list.
            if (ContainerCount > 0 && ContainerCount < lists.GetLength(0) &&
                lists[ContainerCount - 1] != null)
            {
                for (i = ContainerCount; i < lists.GetLength(0); i++)
                {
                    if (lists[i] != null)
                    {
                        // The AimViewers instances themselves are moved, not copied or disposed,
                        // so each document keeps its viewer state.
                        foreach (AimViewers o in lists[i])
                        {
                            lists[ContainerCount - 1].Add((AimViewers)o);
                        }
                        // Clearing happens after the foreach, since changing a list while
                        // enumerating it throws.
                        lists[i].Clear();
                    }
                }
            }


            // Visible columns share star widths from integer division, e.g. count 3 gives 33* each
            // and count 2 gives 50*. Hidden columns get a fixed width of 0.
            for (i = 0; i < lists.GetLength(0); i++)
            {
                if (Column(i) != null)
                {
                    if (i < ContainerCount)
                    {
                        Column(i).Width = new GridLength((double)(100 / ContainerCount), GridUnitType.Star);
                    }
                    else
                    {
                        Column(i).Width = new GridLength(0.0d);
                    }
                    // A 100-unit minimum keeps visible containers from being dragged to nothing;
                    // hidden ones get 0 so their zero width holds.
                    Column(i).MinWidth = (double)((i < ContainerCount) ? 100 : 0);
                }

                // Splitter(i - 1) is the splitter to the left of column i; it is 2 units wide only
                // while column i is shown. Example: count 2 leaves the first splitter at 2 and the
                // second at 0.
                if (Splitter(i - 1) != null)
                {
                    Splitter(i - 1).Width = (double)((i < ContainerCount) ? 2 : 0);
                }

                // If the focused container has just been hidden, focus moves to the last visible
                // container, which now holds its items.
                if (Container(i).HasDocumentFocus)
                    if (i >= ContainerCount)
                    {
                        UpdateDocumentFocus(Container(ContainerCount - 1));
                    }
            }
        }

        /// <summary>
        /// Shifts the top of both splitters down by an amount per preview mode: 25, 40 or 85 units
        /// for Non, Small or Large. Any other mode leaves a zero margin.
        /// </summary>
        internal void UpdateGridSplitter()
        {
            Thickness m = new Thickness(0);

            if (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Non)
            {
                m = new Thickness(0, 25, 0, 0);
            }
            else if (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Small)
            {
                m = new Thickness(0, 40, 0, 0);
            }
            else if (this.ThumbnailPreviewMode == ThumbnailPreviewMode.Large)
            {
                m = new Thickness(0, 85, 0, 0);
            }

            gridSplitter1.Margin = m;
            gridSplitter2.Margin = m;
        }

        /// <summary>
        /// Selects how the block areas are laid out; the default is Multi, and the change callback
        /// relays out at once.
        /// </summary>
        public ViewOptionsAreaMode ViewOptionsAreaMode
        {
            get 
            {
                return (ViewOptionsAreaMode)GetValue(ViewOptionsAreaModeProperty); 
            }
            set 
            {
                SetValue(ViewOptionsAreaModeProperty, value); 
            }
        }

        /// <summary>
        /// Each change reruns UpdateViewOptionsAreaMode.
        /// </summary>
        public static readonly DependencyProperty ViewOptionsAreaModeProperty =
            DependencyProperty.Register("ViewOptionsAreaMode", typeof(ViewOptionsAreaMode), typeof(DocumentContainerAreaControl),
                new UIPropertyMetadata(ViewOptionsAreaMode.Multi, new PropertyChangedCallback(ViewOptionsAreaMode_Changed)));

        static void ViewOptionsAreaMode_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DocumentContainerAreaControl c = d as DocumentContainerAreaControl;
            if (c == null) return;

            c.UpdateViewOptionsAreaMode();
        }

        /// <summary>
        /// Visibility given to enabled block areas and, in Multi mode, to splitters; disabled ones
        /// are always Collapsed, whatever this value is.
        /// </summary>
        public Visibility ViewOptionsVisibility
        {
            get
            {
                return (Visibility)GetValue(ViewOptionsVisibilityProperty);
            }
            set
            {
                SetValue(ViewOptionsVisibilityProperty, value);
            }
        }

        /// <summary>
        /// A change reruns UpdateViewOptionsAreaMode so the new value is applied at once.
        /// </summary>
        public static readonly DependencyProperty ViewOptionsVisibilityProperty =
            DependencyProperty.Register("ViewOptionsVisibility", typeof(Visibility), typeof(DocumentContainerAreaControl),
                new UIPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(ViewOptionsVisibility_Changed)));

        static void ViewOptionsVisibility_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DocumentContainerAreaControl c = d as DocumentContainerAreaControl;
            if (c == null) return;

            c.UpdateViewOptionsAreaMode();
        }

        private static readonly DependencyProperty CurrentViewOptionsProperty =
            DependencyProperty.Register("CurrentViewOptions", typeof(object), typeof(DocumentContainerAreaControl),
                new UIPropertyMetadata(null));

        private object CurrentViewOptions
        {
            get
            {
                return GetValue(CurrentViewOptionsProperty);
            }
            set
            {
                SetValue(CurrentViewOptionsProperty, value);
            }
        }

        /// <summary>
        /// Lays out the block areas below the containers for the current mode and chooses which
        /// ones and which splitters are visible.
        /// </summary>
        internal void UpdateViewOptionsAreaMode()
        {
            AimViewerBlockAreaControl control;
            FrameworkElement element;

            // Multi mode shows every block area that has items under its own container.
            if (ViewOptionsAreaMode == ViewOptionsAreaMode.Multi)
            {
                for (int i = 0; (control = ViewerBlocks(i)) != null; i++)
                {
                    control.IsEnabled = control.HasItems;
                    control.Visibility = control.IsEnabled ? ViewOptionsVisibility : Visibility.Collapsed;

                    // Column 2 * i gives grid columns 0, 2 and 4, skipping the splitter columns 1
                    // and 3.
                    Grid.SetColumn(control, 2 * i);
                    Grid.SetColumnSpan(control, 1);
                }
                // A splitter is shown only when the block areas on both sides are enabled.
                // Example: with items in the first two containers only, the first splitter is
                // shown and the second is collapsed.
                for (int i = 0; (element = Splitter(i)) != null; i++)
                {
                    bool enabled = true;
                    control = ViewerBlocks(i);
                    if (control == null) enabled = false;
                    else if (!control.IsEnabled) enabled = false;
                    control = ViewerBlocks(i + 1);
                    if (control == null) enabled = false;
                    else if (!control.IsEnabled) enabled = false;

                    element.Visibility = enabled ? ViewOptionsVisibility : Visibility.Collapsed;
                }
            }
            else
            {
                // The other mode shows only the block area of the focused container; if the outer
                // view is missing the layout is left unchanged.
                ICollectionView list = CollectionViewSource.GetDefaultView(documentProviderCollections);
                if (list == null) return;

                int max;

                for (max = 0; this.ViewerBlocks(max) != null; max++)
                    ;
                for (int i = 0; i < max; i++)
                {
                    control = ViewerBlocks(i);
                    // A position of -1 matches no index, so every block area is disabled and
                    // collapsed.
                    control.IsEnabled = (i == list.CurrentPosition) && control.HasItems;
                    control.Visibility = control.IsEnabled ? ViewOptionsVisibility : Visibility.Collapsed;

                    Grid.SetColumn(control, 0);
                    // With three block areas the span is 2 * 3 - 1 = 5, the full width from column
                    // 0 across all splitter columns.
                    Grid.SetColumnSpan(control, 2 * max - 1);
                }
                // Both splitters are collapsed in this mode.
                for (int i = 0; (element = Splitter(i)) != null; i++)
                {
                    element.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Points each block area at the current viewer of its container and shows the collapse
        /// button only while at least one block area has items.
        /// </summary>
        internal void UpdateViewBlocks()
        {
            DocumentContainerControl container;
            AimViewerBlockAreaControl blockArea;
            AimViewers viewers;
            Visibility viewsVisibility = Visibility.Collapsed;

            for (int i = 0; (container = Container(i)) != null; i++)
            {
                blockArea = ViewerBlocks(i);
                // A null result from Viewers leaves the block area with no viewer.
                viewers = container.Viewers();

                if (blockArea != null)
                {
                    if (viewers == null)
                        blockArea.Viewer = null;
                    else
                        blockArea.Viewer = viewers.CurrentViewer();

                    // HasItems is read after the viewer is assigned, so the button's visibility
                    // follows the newly assigned viewers.
                    if (blockArea.HasItems)
                        viewsVisibility = Visibility.Visible;
                }
            }

            // The collapse button is in row 1 and spans all five columns, so one button serves
            // every block area.
            if (collapseButton != null)
            {
                collapseButton.Visibility = viewsVisibility;
            }
        }

        /// <summary>
        /// Runs for presses anywhere in the area before the containers' own preview handlers, since
        /// preview events tunnel from the outside in.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // A press whose source is a container itself moves keyboard focus to the main window.
            if ((e.Source as IxbeRia.AIM.DocumentContainerControl) != null)
                System.Windows.Application.Current.MainWindow.Focus();

            // Presses on a ThumbnailControl are recorded with their position so a later mouse move
            // can start a drag.
            dargDropHelper.PreviewMouseLeftButtonDown(typeof(IxbeRia.Controls.ThumbnailControl), e.GetPosition(this), e);
        }

        /// <summary>
        /// Starts a drag of a document's provider once the helper reports a start object under the
        /// pointer.
        /// </summary>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            // Nothing happens unless the helper yields a start object.
            DependencyObject source = dargDropHelper.DragStartObject(this, e.GetPosition(this), e);
            if (source == null) return;

            // The payload comes from the nearest AimImageThumbnailControl above the start object,
            // and only when its DataContext is a DataSourceProvider.
            IxbeRia.AIM.Viewer.AimImageThumbnailControl viewer =
                VisualTreeHelperEx.FindVisualParent(source, typeof(IxbeRia.AIM.Viewer.AimImageThumbnailControl)) as IxbeRia.AIM.Viewer.AimImageThumbnailControl;
            if (viewer == null) return;
            if (viewer.DataContext == null) return;
            if (!(viewer.DataContext is DataSourceProvider)) return;

            DataSourceProvider item = viewer.DataContext as DataSourceProvider;
            if (item == null) return;

            // The enclosing TabItem, when there is one, is passed to the helper as an element to
            // ignore during the drag.
            TabItem tabItem = VisualTreeHelperEx.FindVisualParent(viewer, typeof(TabItem)) as TabItem;

            UIElement[] ignoredElements = null;

            if(tabItem != null)
            {
                ignoredElements = new UIElement[] { tabItem };
            }

            dargDropHelper.DoDragDrop(viewer, ignoredElements, item);
        }

        /// <summary>
        /// Ends the pending press so a later move without a new press starts no drag.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);

            // The helper clears the press it recorded in OnPreviewMouseLeftButtonDown.
            dargDropHelper.PreviewMouseLeftButtonUp();
        }

        /// <summary>
        /// Drag feedback is handled entirely by the helper for this control.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            dargDropHelper.DragOver(this, e);
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            dargDropHelper.DragEnter(this, e);
        }

        private void OnDragLeave(object sender, DragEventArgs e)
        {
            dargDropHelper.DragLeave(this, e);
        }

        /// <summary>
        /// Moves the dropped document's viewer item from its current container into the container
        /// under the drop point.
        /// </summary>
        private void OnDrop(object sender, DragEventArgs e)
        {
            DataSourceProvider provider = dargDropHelper.Drop(e) as DataSourceProvider;
            if (provider == null) return;

            // The target is found from the visual ancestors of the drop point, so a drop outside
            // any container, such as on a block area, changes nothing.
            DocumentContainerControl targetContainer = VisualTreeHelperEx.FindVisualParent((DependencyObject)e.OriginalSource, typeof(DocumentContainerControl)) as DocumentContainerControl;
            DocumentContainerControl sourceContainer = null;
            AimViewers viewer = null;
            DocumentContainerControl container;
            IList sourceList, targetList;

            // Every container is scanned and the last wrapper whose DataContext is the dropped
            // provider is used as the source.
            for (int i = 0; (container = Container(i)) != null; i++)
            {
                foreach (AimViewers item in container.Items)
                {
                    if (item.DataContext == provider)
                    {
                        viewer = item;
                        sourceContainer = container;
                    }
                }
            }
            // Any missing piece ends the drop without changes.
            if (sourceContainer == null || targetContainer == null || viewer == null) return;
            // Dropping into the container the item came from does nothing.
            if (targetContainer == sourceContainer) return;

            sourceList = sourceContainer.ItemsSource as IList;
            targetList = targetContainer.ItemsSource as IList;
            if (sourceList == null || targetList == null) return;

            // The same AimViewers instance is moved, so no Dispose call and no new wrapper is
            // made.
            sourceList.Remove(viewer);
            targetList.Add(viewer);

            // The moved item becomes current in the target and the target gets keyboard focus;
            // HasDocumentFocus and the outer view position are not changed here.
            ICollectionView col = CollectionViewSource.GetDefaultView(targetContainer.ItemsSource);
            if (col != null)
            {
                col.MoveCurrentTo(viewer);
                targetContainer.Focus();
            }
        }
    }
}

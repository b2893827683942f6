/*
 * Tab control for viewer blocks that adds a context menu, opened by a right click on the control
 * or by the "..." button in the header row. The menu is rebuilt each time it opens. It holds a
 * reset entry that raises ResetLayoutTriggered, two entries that switch the main window's view
 * options area between Single and Multi mode, and one entry per tab that selects that tab.
 * Selection changes are reported through SelectedTabChanged, and Ctrl+Tab is swallowed so it does
 * not cycle the tabs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IxbeRia.App;

namespace IxbeRia.AIM
{
    public partial class AimViewerBlockTabControl : System.Windows.Controls.TabControl
    {
        #region Fields

        /// <summary>
        /// Raised by the menu's reset entry. The control changes no layout itself, so the reset has
        /// to be carried out by the listeners.
        /// </summary>
        public event EventHandler ResetLayoutTriggered;
        /// <summary>
        /// Raised when a selection adds an item. It carries empty EventArgs, so listeners read
        /// SelectedItem themselves.
        /// </summary>
        public event EventHandler SelectedTabChanged;     

        public static readonly DependencyProperty ShowAdvancedModeSelectorProperty =
            DependencyProperty.Register("ShowAdvancedModeSelector", typeof(bool), typeof(AimViewerBlockTabControl),
			new UIPropertyMetadata(false));

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The constructor for this class
        /// </summary>
        public AimViewerBlockTabControl()
        {
            InitializeComponent();
            // Subscribed in the constructor, so it applies to every instance. As a preview
            // (tunneling) handler it runs before the TabControl's own key handling.
            PreviewKeyDown += new KeyEventHandler(AimViewerBlockTabControl_PreviewKeyDown);
        }
        #endregion Constructors

        #region Override
        void AimViewerBlockTabControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                // Marking Ctrl+Tab as handled stops TabControl from moving to the next tab. A
                // plain Tab still moves keyboard focus as usual.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion Override

        #region Methods

        /// <summary>
        /// Gets/Sets whether the Advanced Mode layout selector should be shown in the tab header.
        /// </summary>
        public bool ShowAdvancedModeSelector
        {
            get { return (bool)GetValue(ShowAdvancedModeSelectorProperty); }
            set { SetValue(ShowAdvancedModeSelectorProperty, value); }
        }

        private void OnPaneSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // SelectionChanged is a routed event, so this handler also sees selection changes
            // bubbling up from selectors inside the tab content. The AddedItems check drops events
            // that only clear a selection.
            if (SelectedTabChanged != null && args.AddedItems.Count > 0)
            {
                SelectedTabChanged(this, new EventArgs());
            }
        }

        private void OnMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            BrowseTabs();
        }

        private void OnBrowseTabs(object sender, RoutedEventArgs e)
        {
            BrowseTabs();
        }

        /// <summary>
        /// Builds a new ContextMenu on every call, so the entries always reflect the current tabs
        /// and view mode. No menu is kept or reused.
        /// </summary>
        private void BrowseTabs()
        {
            ContextMenu contextMenu = new ContextMenu();

            MenuItem item = new MenuItem();
            item.Header = "Reset Tab Layout";
            item.Click += new System.Windows.RoutedEventHandler(resetLayout_Click);
            contextMenu.Items.Add(item);

            contextMenu.Items.Add(new Separator());

            // Both flags stay false when the main window is not a MainWindow, and then neither
            // view entry is checkable or checked. Otherwise exactly one flag is true: Multi mode
            // marks Separate, and any other mode marks Shared.
            bool view_control_in_left_pane = false;
            bool view_control_in_multi_pane = false;
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (mainWindow != null)
            {
                view_control_in_multi_pane = (mainWindow.documentContainerAreaControl.ViewOptionsAreaMode == ViewOptionsAreaMode.Multi);
                view_control_in_left_pane = !view_control_in_multi_pane;
            }

            item = new MenuItem();
            item.Header = "Shared View Controls";
            item.Click += new System.Windows.RoutedEventHandler(sharedViewControls_Click);
            if (view_control_in_left_pane || view_control_in_multi_pane)
            {
                item.IsCheckable = true;
            }
            if (view_control_in_left_pane)
            {
                item.IsChecked = true;
            }
            contextMenu.Items.Add(item);

            item = new MenuItem();
            item.Header = "Separate View Controls";
            item.Click += new System.Windows.RoutedEventHandler(separateViewControls_Click);
            if (view_control_in_left_pane || view_control_in_multi_pane)
            {
                item.IsCheckable = true;
            }
            if (view_control_in_multi_pane)
            {
                item.IsChecked = true;
            }
            contextMenu.Items.Add(item);

            contextMenu.Items.Add(new Separator());

            // Only TabItems whose Header is a string get an entry, so a tab with an element as its
            // header is left out. The entries follow the order of Items.
            for (int viewIndex = 0; viewIndex < this.Items.Count; viewIndex++)
            {
                TabItem tabItem = this.Items[viewIndex] as TabItem;
                if (tabItem == null)
                {
                    continue;
                }


                if (tabItem.Header == null)
                {
                    continue;
                }

                string headerText = tabItem.Header as string;

                if (headerText == null)
                {
                    continue;
                }


                item = new MenuItem();
                item.Header = headerText;
                item.Click += new System.Windows.RoutedEventHandler(menuItem_Click);
                // The tab is carried in DataContext, so menuItem_Click can select it without
                // searching.
                item.DataContext = tabItem;
                contextMenu.Items.Add(item);
            }

            // With no PlacementTarget set, the menu opens at the mouse pointer.
            contextMenu.IsOpen = true;
        }

        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element == null)
            {
                return;
            }

            TabItem tabItem = element.DataContext as TabItem;
            if (tabItem == null)
            {
                return;
            }

            // Setting SelectedItem fires SelectionChanged, so OnPaneSelectionChanged also raises
            // SelectedTabChanged when the tab is switched from the menu.
            SelectedItem = tabItem;
        }

        private void resetLayout_Click(object sender, RoutedEventArgs e)
        {
            if (ResetLayoutTriggered != null)
            {
                ResetLayoutTriggered(this, new EventArgs());
            }
        }

        private void separateViewControls_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (mainWindow == null)
            {
                return;
            }

            // Does nothing when the main window is not a MainWindow, which matches the
            // non-checkable state the menu shows in that case.
            mainWindow.documentContainerAreaControl.ViewOptionsAreaMode = ViewOptionsAreaMode.Multi;
        }

        private void sharedViewControls_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (mainWindow == null)
            {
                return;
            }

            mainWindow.documentContainerAreaControl.ViewOptionsAreaMode = ViewOptionsAreaMode.Single;
        }

        #endregion Methods
    }
}

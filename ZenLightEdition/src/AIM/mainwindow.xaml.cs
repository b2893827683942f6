/*
 * Runs the main window: the custom title bar, the collapsible data column, workspace zoom, context
 * help, file drop and saving and restoring the layout in the user profile. Two-screen mode is
 * tracked only through restore2ScreenRect. It is non-empty while the window spans several monitors
 * and holds the bounds to go back to. The static WndProc hook reads instance state through
 * thisWindow, so that field must be set before the hook is added on first show. Zoom changes flow
 * from the slider through the WorkspaceLayoutZoom dependency property into the application options
 * and then to every tool-area container.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Windows.Threading;

using IxbeRia.App;
using IxbeRia.Controls;
using IxbeRia.Win32;
using IxbeRia.Utilities;
using IxbeRia.Util;

using Window = System.Windows.Window;
using IxbeRia.Interface;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IObbevikUIObject, IObbevikMainWindow
    {
        //------private members-------
        AimApplication application = AimApplication.Current;

        /// <summary>
        /// Set in the constructor to the newest instance. The static WndProc has no instance of its
        /// own and reads the window's background, state and two-screen fields through this field.
        /// </summary>
        static MainWindow thisWindow = null;

        /// <summary>
        /// The constructor replaces this with the full type name, so every profile key below is
        /// read and written under that section.
        /// </summary>
        string profileSection = "MainWindow";
      
        // rectangle to store current window size and position before the window is maximized
        Rect restore2ScreenRect = System.Windows.Rect.Empty;

        /// <summary>
        /// Stored and restored under the "ShowManualTools" profile key. Its default is false.
        /// </summary>
        private static readonly DependencyProperty ShowManualToolsProperty =
            DependencyProperty.Register("ShowManualTools", typeof(bool),
            typeof(MainWindow), new PropertyMetadata(false));

        /// <summary>
        /// The change callback StyleChanged keeps the cursor and the help toggle button in step
        /// whenever this value is set, from any caller.
        /// </summary>
        public static readonly DependencyProperty IsContextHelpActiveProperty =
            DependencyProperty.Register("IsContextHelpActive", typeof(bool), typeof(MainWindow),
            new PropertyMetadata(false, StyleChanged));

        // Private properties
        bool bWindowsRestored = false;
        /// <summary>
        /// The tool tab that Init selected from the profile, or null if none was restored.
        /// </summary>
        TabItem restoredToolAreaTab = null;
        /// <summary>
        /// Makes sure the hover and click handlers are added to dataAreaGrid only once, even though
        /// CollapseDataArea runs on every collapse.
        /// </summary>
        bool dataBorderEventsAdvised = false;
        /// <summary>
        /// Only while this is true do ShowDataArea and the hover handlers do anything. It is also
        /// written to the profile as "IsDataAreaCollapsed".
        /// </summary>
        bool isDataAreaCollapsed = false;
        /// <summary>
        /// The window state captured on entering two-screen mode. RestoreFrom2ScreensWindow applies
        /// it again.
        /// </summary>
        WindowState restoreWindowState;
        /// <summary>
        /// True only while Activate2ScreenMode moves and resizes the window, so WndProc does not
        /// limit the maximum track size to one monitor during that time.
        /// </summary>
        bool maximizingOver2Screens = false;

        /// <summary>
        /// The default comes from Options.WorkspaceZoom when the property is registered. The slider
        /// binds to it two-way, and each change writes back to the options and refreshes the tool
        /// containers.
        /// </summary>
        private static readonly DependencyProperty WorkspaceLayoutZoomProperty =
            DependencyProperty.Register("WorkspaceLayoutZoom", typeof(double), typeof(MainWindow),
            new PropertyMetadata(AimApplication.Current.Options.WorkspaceZoom,
            new PropertyChangedCallback(WorkspaceLayoutZoomChanged)));

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            // Times InitializeComponent. The time is traced under the "MainWindow" label.
            MeasTime moduleMeasTimeI = new MeasTime();
            InitializeComponent();
            // select tool tab as default
            mainWindow.toolAreaTabControl.SelectedIndex = 1;     // image capturing tab for ZEN Lite
            // The first tab is selected only while the component is being initialized; the
            // constructor selects the first tab (index 0) at its end unless a saved tab was restored.
            Trace.WriteLine(moduleMeasTimeI.StopMessage(1, "MainWindow"));

            MeasTime moduleMeasTimeII = new MeasTime();
            // From here on, all profile reads and writes use the type name as their section.
            profileSection = this.GetType().ToString();

            // The Closing handler swaps in the pre-span bounds before storing the window, if it is
            // spanning two screens.
            this.Closing += new CancelEventHandler(MainForm_Closing);
            // The splitter's double-click in XAML uses this same handler. Which way it goes
            // depends on the button's checked state, not on the sender.
            dataAreaMinimizeButton.Click += new RoutedEventHandler(dataAreaMinimizeButton_Click);

            // MainWindow_Drop expects this to be an ObjectDataProvider that wraps a
            // ObbevikUIServiceInstance. With anything else, dropped files are ignored.
            this.DataContext = application.ServiceDistributor.GetServiceInstance(UIRepository.KeyMainFrame);

            // The first time the window becomes visible, this adds the message hook and restores
            // child windows.
            this.IsVisibleChanged += MainWindow_IsVisibleChanged;

            // Ties the document container count to the application options in both directions, so
            // a count restored from the profile also lands in Options.
            Binding bindingContainerCount = new Binding("Options.DocumentContainersCount");
            bindingContainerCount.Source = application;
            bindingContainerCount.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(documentContainerAreaControl, DocumentContainerAreaControl.ContainerCountProperty, bindingContainerCount);

            // StoreToProfile and ArrangeAfterProfileChanged find this window through
            // Application.Current.MainWindow, so this must be assigned for them to do anything.
            Application.Current.MainWindow = this;
            // DragOver, DragEnter and DragLeave are wired in XAML. Only the drop itself is wired
            // here.
            Drop += new DragEventHandler(MainWindow_Drop);
            // The static WndProc needs this before it gets its first message, which can only
            // happen after the hook is added on first show.
            thisWindow = this;

            // GetEntryAssembly can return null, for example when the process was started from
            // unmanaged code. The title then keeps its XAML binding value.
            Assembly entryAssemblyName = Assembly.GetEntryAssembly();

            if (entryAssemblyName != null)
            {
                // If several title attributes were present, the last one in the loop would win.
                foreach (Attribute attributeName in entryAssemblyName.GetCustomAttributes(false))
                {
                    if (attributeName.GetType() == typeof(AssemblyTitleAttribute))
                    {
                        Title = (attributeName as AssemblyTitleAttribute).Title;
                    }
                }
            }

            // Checked once, at construction, from the monitor layout at that moment.
            windowButtonsControl.MaximizeOver2ScreensVisible = IsMaximizeOver2ScreensAvailable();
           
            // The help toggle on the title bar switches context-help mode on and off.
            windowButtonsControl.Help += new RoutedEventHandler(windowButtonsControl_Help);
            Trace.WriteLine(moduleMeasTimeII.StopMessage(1, "MainWindowInitialization"));

            // This is a preview handler, so in help mode it sees any mouse button press before the
            // target control does and can swallow it.
            Mouse.AddPreviewMouseDownHandler(this, new MouseButtonEventHandler(OnMouseLeftButtonDown));
            // select manual tab as default
            if (restoredToolAreaTab != null)
                mainWindow.toolAreaTabControl.SelectedItem = restoredToolAreaTab;
            else
                mainWindow.toolAreaTabControl.SelectedIndex = 0;     // manual tab

           
        }
        /// <summary>
        /// Empty body; the key argument is ignored.
        /// </summary>
        public void SimulateKey(KeyEventArgs e)
         {}


        /// <summary>
        /// Reads the toggle's state as the new mode. An IsChecked of null counts as off. The cursor
        /// is set here, and also again by UpdateStyle through the property callback.
        /// </summary>
        private void windowButtonsControl_Help(object sender, RoutedEventArgs e)
        {
            IsContextHelpActive = (sender as WindowButtonsControl).HelpWindowButton.IsChecked == true;

            if (IsContextHelpActive == true)
            {
                Cursor = Cursors.Help;
                ForceCursor = true;
            }
            else
            {
                Cursor = Cursors.Arrow;
                ForceCursor = false;
            }
        }

        /// <summary>
        /// Does nothing unless help mode is on. Then it builds the help file path next to the
        /// application assembly and leaves help mode. It opens help for the element that was
        /// actually clicked, and marks the click handled so the control never receives it.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsContextHelpActive == true)
            {
                // The TextBlock only carries the help file path and the window's DataContext. It
                // is never added to the visual tree.
                TextBlock txtBlockHelpKey = new TextBlock();
                txtBlockHelpKey.DataContext = DataContext;
                txtBlockHelpKey.Text = Path.Combine(Path.GetDirectoryName(Application.Current.GetType().Assembly.Location), "ZenLightEdition.chm");
                // Turning the mode off here fires UpdateStyle, which puts back the arrow cursor
                // before the help file opens.
                IsContextHelpActive = false;
                FrameworkElement feSource = e.OriginalSource as FrameworkElement;
                if (feSource != null)
                {
                    // If the click landed on something that is not a FrameworkElement, no help is
                    // shown, but help mode is still turned off.
                    ObbevikApplication.Current.ShowHelpFile(feSource, txtBlockHelpKey.Text);
                }
                // Without this, the click that picks a help target would also trigger the control
                // under the mouse.
                e.Handled = true;
                windowButtonsControl.HelpWindowButton.IsChecked = false;
            }
        }

        /// <summary>
        /// Pins the column to 20 pixels by setting both MinWidth and MaxWidth. The column's Width
        /// is not touched, so it still holds the expanded width that ShowDataArea animates back to
        /// and StoreToProfile saves.
        /// </summary>
        internal void CollapseDataArea()
        {
            ColumnDefinition column = null;
            // No column means there is nothing to collapse.
            if ((column = dataAreaColumn) == null) return;
            column.MinWidth = 20;
            column.MaxWidth = 20;
            isDataAreaCollapsed = true;
            // Keeps the toggle in step when collapsing comes from the profile instead of a click.
            dataAreaMinimizeButton.IsChecked = true;

            // collapse all contents of the data area
            dataAreaTabControl.Visibility = Visibility.Hidden;

            // change the mouse cursor
            dataAreaBorder.Cursor = Cursors.Hand;
            // Rounds only the left corners while the column is a narrow strip.
            dataAreaBorder.CornerRadius = new CornerRadius(4, 0, 0, 4);
            dataAreaGridSplitter.Cursor = Cursors.Hand;

            // add mouse events for the border (outside tool area) to popup the data area
            if (!dataBorderEventsAdvised)
            {
                // These handlers stay attached after the area is expanded again. Each one returns
                // early while isDataAreaCollapsed is false.
                dataAreaGrid.MouseLeave += new MouseEventHandler(dataAreaBorder_MouseLeave);
                dataAreaGrid.MouseEnter += new MouseEventHandler(dataAreaBorder_MouseEnter);
                dataAreaGrid.MouseLeftButtonDown += new MouseButtonEventHandler(dataAreaBorder_MouseLeftButtonDown);
                dataBorderEventsAdvised = true;
            }
            // With the splitter hidden, the gripper takes its place, and a press on the gripper
            // calls ShowDataArea.
            dataAreaGridSplitter.Visibility = Visibility.Hidden;
            dataAreaGripper.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Acts only when the area is collapsed. It animates MaxWidth from the current 20-pixel
        /// width up to the stored Width over 400 ms. For example, with Width 285 the limit grows
        /// from 20 to 285, and the column widens with it.
        /// </summary>
        internal void ShowDataArea()
        {
            ColumnDefinition column = null;

            // Calling this while the area is already expanded changes nothing, so the border and
            // gripper handlers can call it freely.
            if (!isDataAreaCollapsed || (column = dataAreaColumn) == null) return;

            isDataAreaCollapsed = false;
            // unhide all contents of the data area
            dataAreaTabControl.Visibility = Visibility.Visible;
            dataAreaGridSplitter.Visibility = Visibility.Visible;
            dataAreaGripper.Visibility = Visibility.Hidden;

            // Clears the 5-pixel hover shift that dataAreaBorder_MouseEnter may have left behind.
            dataAreaGrid.Margin = new Thickness(0);

            // Animate the widening of the data area
            DoubleAnimation newWidthAnimation = new DoubleAnimation(column.ActualWidth, column.Width.Value, new Duration(new TimeSpan(0, 0, 0, 0, 400)));
            // MaxWidth is animated because the column's Width is a GridLength, which a
            // DoubleAnimation cannot drive.
            Storyboard.SetTargetProperty(newWidthAnimation, new PropertyPath(ColumnDefinition.MaxWidthProperty));

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(newWidthAnimation);
            // With Stop, the animated MaxWidth drops away when the animation ends. That lets the
            // local values set in Completed take effect instead of being held at 285.
            storyBoard.FillBehavior = FillBehavior.Stop;
            // Interactive resizing is only enabled again once the column has fully expanded.
            storyBoard.Completed += (senderB, eB) =>
            {
                storyBoard.Children.Clear();
                dataAreaBorder.Cursor = null;
                dataAreaGridSplitter.Cursor = Cursors.SizeWE;
                dataAreaGridSplitter.IsEnabled = true;
                dataAreaBorder.CornerRadius = new CornerRadius(4);
                dataAreaMinimizeButton.IsChecked = false;

                if (column != null)
                {
                    // Removing the upper limit and setting a 285 minimum means the user can drag
                    // the splitter wider but not narrower than 285.
                    column.MaxWidth = Double.MaxValue;
                    column.MinWidth = 285;
                }
            };
            // The column is the object whose MaxWidth the storyboard targets.
            storyBoard.Begin(column);
        }
        /// <summary>
        /// An unchecked button means the user asked to expand, which is handed to ShowDataArea.
        /// Otherwise the column shrinks to 20 pixels over 400 ms, and CollapseDataArea finishes the
        /// job.
        /// </summary>
        internal void dataAreaMinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            ColumnDefinition column;
            if ((column = dataAreaColumn) == null) return;

            if (dataAreaMinimizeButton.IsChecked == false)
            {
                ShowDataArea();
                return;
            }

            // MinWidth has to come down first. Otherwise a minimum of 285 would stop the MaxWidth
            // animation from narrowing the column.
            column.MinWidth = 20;
            dataAreaBorder.CornerRadius = new CornerRadius(4, 0, 0, 4);
            // Animate the narrowing of the data area
            DoubleAnimation newWidthAnimation = new DoubleAnimation(column.ActualWidth, 20, new Duration(new TimeSpan(0, 0, 0, 0, 400)));
            Storyboard.SetTargetProperty(newWidthAnimation, new PropertyPath(ColumnDefinition.MaxWidthProperty));

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(newWidthAnimation);

            // Once the animation stops, MaxWidth falls back. That is why the 20-pixel pin has to
            // be set again in Completed.
            storyBoard.FillBehavior = FillBehavior.Stop;

            storyBoard.Completed += (senderB, eB) =>
            {
                storyBoard.Children.Clear();
                // CollapseDataArea sets MinWidth and MaxWidth to 20, hides the content and swaps
                // the splitter for the gripper.
                CollapseDataArea();
            };
            storyBoard.Begin(column);
        }

        /// <summary>
        /// Shared by the gripper, the splitter's template border and dataAreaGrid. The event
        /// arguments are never read, which is why ArrangeAfterProfileChanged can pass null.
        /// </summary>
        internal void dataAreaBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowDataArea();
        }

        /// <summary>
        /// While the area is collapsed, this moves the strip 5 pixels to the left over 100 ms as a
        /// hover cue.
        /// </summary>
        internal void dataAreaBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            ColumnDefinition column;

            if (!isDataAreaCollapsed || (column = dataAreaColumn) == null)
                return;

            Thickness newThickness = dataAreaGrid.Margin;
            // Only the left edge changes; the other margins are copied from the current value.
            newThickness.Left = -5;
            // Animate the narrowing of the data area
            ThicknessAnimation newWidthAnimation = new ThicknessAnimation(dataAreaGrid.Margin, newThickness, new Duration(new TimeSpan(0, 0, 0, 0, 100)));
            Storyboard.SetTargetProperty(newWidthAnimation, new PropertyPath(Grid.MarginProperty));

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(newWidthAnimation);

            storyBoard.FillBehavior = FillBehavior.Stop;

            storyBoard.Completed += (senderB, eB) =>
            {
                // Stores the shifted margin as the local value, because FillBehavior.Stop would
                // otherwise snap the margin back when the animation ends.
                dataAreaGrid.Margin = newThickness;
                storyBoard.Children.Clear();
            };
            storyBoard.Begin(dataAreaGrid);
        }

        /// <summary>
        /// Reverses the hover cue by animating the left margin back to 0 over 100 ms. Only acts
        /// while collapsed.
        /// </summary>
        internal void dataAreaBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            ColumnDefinition column;

            if (!isDataAreaCollapsed || (column = dataAreaColumn) == null)
                return;
            Thickness newThickness = dataAreaGrid.Margin;
            newThickness.Left = 0;
            // Animate the narrowing of the data area
            ThicknessAnimation newWidthAnimation = new ThicknessAnimation(dataAreaGrid.Margin, newThickness, new Duration(new TimeSpan(0, 0, 0, 0, 100)));
            Storyboard.SetTargetProperty(newWidthAnimation, new PropertyPath(Grid.MarginProperty));

            Storyboard storyBoard = new Storyboard();
            storyBoard.Children.Add(newWidthAnimation);

            // FillBehavior is left at its default of holding the end value. The animated left
            // margin of 0 therefore stays in effect over the -5 local value stored on enter.
            storyBoard.Completed += (senderB, eB) =>
            {
                storyBoard.Children.Clear();
            };

            storyBoard.Begin(dataAreaGrid);
        }

        /// <summary>
        /// Saved and restored through the profile in StoreToProfile and ArrangeAfterProfileChanged.
        /// </summary>
        public bool ShowManualTools
        {
            get { return (bool)GetValue(ShowManualToolsProperty); }
            set { SetValue(ShowManualToolsProperty, value); }
        }

        /// <summary>
        /// A static dependency-property callback. It sends the name of the changed property on to
        /// the instance.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MainWindow mainWindown = (MainWindow)d;
            mainWindown.UpdateStyle(e.Property.Name);
        }

        /// <summary>
        /// When help mode turns on, it forces the help cursor over every element. When help mode
        /// turns off, it restores the arrow cursor and unchecks the help toggle, so turning the
        /// mode off from code also resets the button.
        /// </summary>
        private void UpdateStyle(string PropertyName)
        {
            if (PropertyName == "IsContextHelpActive" && PropertyName == "IsContextHelpActive")
            {

                if (IsContextHelpActive == true)
                {
                    Cursor = Cursors.Help;
                    ForceCursor = true;
                }
                else
                {
                    Cursor = Cursors.Arrow;
                    ForceCursor = false;
                    windowButtonsControl.HelpWindowButton.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Changes run through StyleChanged, which updates the cursor and the toggle button.
        /// </summary>
        public bool IsContextHelpActive
        {
            get { return (bool)GetValue(IsContextHelpActiveProperty); }
            set { SetValue(IsContextHelpActiveProperty, value); }
        }

        /// <returns>Visual instance or null</returns>
        public DependencyObject FindSetupManager(DependencyObject reference)
        {
            // Compared exactly, with case, against the text of each tool group's header.
            string setupManagerKey = "Setup Manager";
            int iChildCount = 0;
            // GetChildrenCount throws for objects that are not visuals. The count then stays 0 and
            // the search falls back to the logical tree.
            try
            {
                iChildCount = VisualTreeHelper.GetChildrenCount(reference);
            }
            catch
            { }

            // With no visual children, it searches only the first DependencyObject among the
            // logical children and returns that result, even when it is null. Later logical
            // siblings are never looked at.
            if (iChildCount < 1)
            {
                IEnumerable logicalChildren = System.Windows.LogicalTreeHelper.GetChildren(reference);
                foreach (object iChild in logicalChildren)
                {
                    DependencyObject visualChild = iChild as DependencyObject;
                    if (visualChild != null)
                    {
                        return FindSetupManager(visualChild);
                    }
                }
            }

            // A depth-first search through the visual children. The first match in tree order
            // wins.
            for (int iChild = 0; iChild < iChildCount; iChild++)
            {
                DependencyObject childOfChild = VisualTreeHelper.GetChild(reference, iChild);
                if (childOfChild != null)
                {
                    ObbevikToolGroup obbevikToolGroupChild = childOfChild as ObbevikToolGroup;
                    if (obbevikToolGroupChild != null)
                    {
                        // The group matches when the first ObbevikToolGroupHeader inside it carries
                        // the key text. In that case the group itself is returned, not the header.
                        ObbevikToolGroupHeader obbevikToolGroupHeader = VisualTreeHelperEx.FindVisualChild(obbevikToolGroupChild, typeof(ObbevikToolGroupHeader)) as ObbevikToolGroupHeader;
                        if (obbevikToolGroupHeader != null)
                        {
                            if (obbevikToolGroupHeader.Text.Length > 0)
                            {
                                if (obbevikToolGroupHeader.Text == setupManagerKey)
                                    return childOfChild;
                            }
                        }
                    }
                    // Groups whose header does not match are searched further, so nested groups
                    // are found too.
                    DependencyObject grandChild = FindSetupManager(childOfChild);
                    if (grandChild != null)
                        return grandChild;
                }
            }
            return null;
        }

        /// <summary>
        /// The slider's two-way binding reads and writes this property.
        /// </summary>
        private double WorkspaceLayoutZoom
        {
            get { return (double)GetValue(WorkspaceLayoutZoomProperty); }
            set { SetValue(WorkspaceLayoutZoomProperty, value); }
        }

        /// <summary>
        /// Runs on every change, including each frame of the reset animation. Each run writes the
        /// new zoom into the options and tells the tool containers about it.
        /// </summary>
        private static void WorkspaceLayoutZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AimApplication.Current.Options.WorkspaceZoom = (double)e.NewValue;
            (d as MainWindow).LayoutZoomChanged();
        }

        /// <summary>
        /// Lets callers outside this class push the current layout transform to the tool containers
        /// again.
        /// </summary>
        public void UpdateWorkspaceZoom()
        {
            LayoutZoomChanged();
        }

        /// <summary>
        /// Sets the zoom on the tool tab control's LayoutTransform, which the data area shares,
        /// and passes that transform to the ObbevikToolAreaContainer in each TabItem, or null if
        /// it is not a ScaleTransform. Tab items and contents of any other type are skipped.
        /// </summary>
        private void LayoutZoomChanged()
        {
            ScaleTransform zoom = toolAreaTabControl.LayoutTransform as ScaleTransform;
            if (zoom != null)
            {
                zoom.ScaleX = zoom.ScaleY = WorkspaceLayoutZoom;
            }

            for (int i = 0; i < toolAreaTabControl.Items.Count; i++)
            {
                if (toolAreaTabControl.Items[i] is TabItem)
                {
                    TabItem t = toolAreaTabControl.Items[i] as TabItem;
                    if (t.Content is ObbevikToolAreaContainer)
                    {
                        (t.Content as ObbevikToolAreaContainer).SetToolWindowLayoutZoom(toolAreaTabControl.LayoutTransform as ScaleTransform);
                    }
                }
            }
        }

        /// <summary>
        /// Asks every tab's tool-area container to float all its tool windows back. Tabs without
        /// such a container are skipped.
        /// </summary>
        private void floatButton_Click(object sender1, RoutedEventArgs e)
        {
            for (int i = 0; i < toolAreaTabControl.Items.Count; i++)
            {
                TabItem t = toolAreaTabControl.Items[i] as TabItem;
                if (t != null)
                {
                    ObbevikToolAreaContainer tac = t.Content as ObbevikToolAreaContainer;
                    if (tac != null)
                        tac.FloatAllToolWindowsBack(true);
                }
            }
        }

        /// <summary>
        /// Animates the zoom from the stored option value back to 1 over 1.5 seconds. The change
        /// callback runs on each frame, so the tool containers follow the animation.
        /// </summary>
        private void workspaceResetButton_Click(object sender1, RoutedEventArgs e)
        {
            DoubleAnimation newSizeAnimation = new DoubleAnimation(application.Options.WorkspaceZoom, 1d, new Duration(new TimeSpan(0, 0, 0, 0, 1500)));
            Storyboard.SetTargetProperty(newSizeAnimation, new PropertyPath(WorkspaceLayoutZoomProperty));

            Storyboard storyBoard = new Storyboard();

            // With Stop, the property falls back to its earlier local value when the animation
            // ends. Completed then sets 1 as the lasting value.
            storyBoard.FillBehavior = FillBehavior.Stop;

            storyBoard.Children.Add(newSizeAnimation);

            storyBoard.Completed += (senderB, eB) =>
            {
                storyBoard.Children.Clear();
                WorkspaceLayoutZoom = 1;
            };
            // SnapshotAndReplace lets a second click during the animation restart it from the
            // current animated value.
            storyBoard.Begin(this, HandoffBehavior.SnapshotAndReplace, false);
        }

        /// <summary>
        /// Runs only the first time the window becomes visible; bWindowsRestored stops it from
        /// running again when the window is hidden and shown later.
        /// </summary>
        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (bWindowsRestored == false)
            {
                if (Visibility == Visibility.Visible)
                {
                    // prepare everything (missing) that we need to restore the client area and its child windows
                    WindowInteropHelper wndInteropHelper = new WindowInteropHelper(this);
                    // Passes the window's native handle to IsAppRunning.
                    IsAppRunning.SaveWindowHandle(wndInteropHelper.Handle);

                    // The hook can only be added once the window has a native handle. Being
                    // visible guarantees that here.
                    HwndSource hwndSource = HwndSource.FromHwnd(wndInteropHelper.Handle);
                    hwndSource.AddHook(new HwndSourceHook(WndProc));

                    // Restoring the other windows waits until the main window is showing.
                    application.CurrentUserProfile.RestoreAllWindows();

                    bWindowsRestored = true;
                }
            }
        }

        /// <summary>
        /// Handles DragEnter, DragOver and DragLeave. It offers a Move effect for data that carries
        /// the "FileDrop" format, a ObbevikToolGroup or a MainWindow, and refuses everything else.
        /// Marking the event handled stops child elements from changing the effect.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            if (e.Data.GetDataPresent("FileDrop") ||
                e.Data.GetData(typeof(ObbevikToolGroup)) != null ||
                e.Data.GetData(typeof(MainWindow)) != null)
                e.Effects = DragDropEffects.Move;
            else
                e.Effects = DragDropEffects.None;

            e.Handled = true;
        }

        /// <summary>
        /// Loads only "FileDrop" data that comes as a string array. It looks up the "File.Drop"
        /// proxy in the service instance behind the DataContext. Then it goes through the files in
        /// order: it sets the proxy's string value to the file name and runs its command when the
        /// command can run. If there is no proxy, nothing is loaded.
        /// </summary>
        private void MainWindow_Drop(object sender, DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            if (e.Data.GetDataPresent("FileDrop"))
            {
                object oData = e.Data.GetData("FileDrop");
                if (oData is string[])
                {
                    string[] filenames = oData as string[];
                    ObbevikUiServiceProviderProxy loadSampleProxy = null;
                    ObjectDataProvider provider = DataContext as ObjectDataProvider;
                    if (provider != null)
                    {
                        ObbevikUIServiceInstance serviceInstance = provider.ObjectInstance as ObbevikUIServiceInstance;
                        if (serviceInstance != null)
                        {
                            if (serviceInstance.proxiesByName.ContainsKey("File.Drop"))
                            {
                                loadSampleProxy = serviceInstance.proxiesByName["File.Drop"];
                            }
                        }
                    }
                    if (loadSampleProxy != null)
                    {
                        ServiceStatus status;
                        foreach (string fileName in filenames)
                        {
                            // The value is set again for each file before the command runs, so
                            // each run sees only the current file name.
                            loadSampleProxy.SetStringValue(fileName, out status);
                            if (loadSampleProxy.ExecuteCommand.CanExecute(null))
                                loadSampleProxy.ExecuteCommand.Execute(null);
                        }
                    }
                }
            }
            // Tells the drag source that nothing was moved, whatever was loaded.
            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Has the shell open a fixed web address with the "open" verb. The last argument is the
        /// show command noted inline.
        /// </summary>
        private void myAnimatedButton_Click(object sender, MouseButtonEventArgs e)
        {
            Win32.API.ShellExecute(IntPtr.Zero, "open", "http://www.vendor.example/", null, null, 1/* SW_SHOWNORMAL*/);
        }
        
        /// <summary>
        /// At this point the window has a native handle, so the application is notified and
        /// two-screen mode can be entered before the window is first shown, if the profile asks for
        /// it.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            application.MainWindowInitialized();

            // The value StoreToProfile wrote under "IsMaximizedOver2Screens" when the session was
            // last saved.
            bool maximizeOver2ScreensOnStartup = application.CurrentUserProfile.GetBool(profileSection, "IsMaximizedOver2Screens", false);
            if (maximizeOver2ScreensOnStartup)
            {
                Activate2ScreenMode();
            }
        }

        /// <summary>
        /// A static hook added on first show. It paints the frame itself and limits the maximized
        /// size, and it reads instance state through thisWindow.
        /// </summary>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // reduce flickering on restore from maximized to normal size
            if (msg == (int)API.WMessages.WM_ERASEBKGND)
            {
                // Returns without marking the message handled, so it goes on to the rest of the
                // hooks and the default window procedure.
                return IntPtr.Zero;
            }
            //Here we make sure that our transparent effect is going to be exactly the same size as our window
            if (msg == (int)API.WMessages.WM_NCPAINT)
            {
                // no composition? create region border drawn to be transparent 
                if (GlassHelper.IsCompositionEnabled() == false)
                {
                    // Without desktop composition, it takes a device context for the whole window,
                    // including the frame, and paints the four resize borders over by hand.
                    IntPtr windowDeviceContext = API.GetDCEx(hwnd, (IntPtr)0, API.DeviceContextValues.Window | API.DeviceContextValues.ParentClip | API.DeviceContextValues.UseStyle);
                    if (windowDeviceContext != IntPtr.Zero)
                    {
                        //Get the window size in a structure RECT
                        API.RECT currentRect;
                        // GetWindowRect gives screen coordinates. The next lines turn them into a
                        // size at the origin. For example, (100,50)-(900,650) becomes
                        // (0,0)-(800,600).
                        API.GetWindowRect(hwnd, out currentRect);
                        currentRect.Right -= currentRect.Left;
                        currentRect.Bottom -= currentRect.Top;
                        currentRect.Left = currentRect.Top = 0;

                        // Paint in black, overriding black and white blend that is shown otherwise
                        System.Drawing.Color backgroundColor = System.Drawing.Color.Black;
                        LinearGradientBrush background;
                        // If the window background is a linear gradient, its first stop's red,
                        // green and blue values replace black. Alpha is dropped.
                        if((background = thisWindow.Background as LinearGradientBrush) != null)
                        {
                            System.Windows.Media.Color color = background.GradientStops[0].Color;
                            backgroundColor = System.Drawing.Color.FromArgb((int)color.R, (int)background.GradientStops[0].Color.G, (int)background.GradientStops[0].Color.B);
                        }
                        API.SetBkColor(windowDeviceContext, System.Drawing.ColorTranslator.ToWin32(backgroundColor));
                        API.RECT effectRect = currentRect;
                        // The first fill covers the top strip, with the height of the horizontal
                        // resize border. The following fills cover the left strip, the right strip
                        // and finally the bottom strip, each reusing the rectangle from the step
                        // before.
                        effectRect.Bottom = (int)SystemParameters.ResizeFrameHorizontalBorderHeight;
                        // ExtTextOut with ETO_OPAQUE and no text just fills the rectangle with the
                        // background color set above.
                        API.ExtTextOut(windowDeviceContext, 0, 0, (uint)API.ETO_OPAQUE, ref effectRect, null, (uint)0, null);
                        effectRect.Bottom = currentRect.Bottom;
                        effectRect.Right = (int)SystemParameters.ResizeFrameVerticalBorderWidth;
                        API.ExtTextOut(windowDeviceContext, 0, 0, (uint)API.ETO_OPAQUE, ref effectRect, null, (uint)0, null);

                        effectRect.Left = currentRect.Right - (int)SystemParameters.ResizeFrameVerticalBorderWidth;
                        effectRect.Right = currentRect.Right;
                        API.ExtTextOut(windowDeviceContext, 0, 0, (uint)API.ETO_OPAQUE, ref effectRect, null, (uint)0, null);
                        effectRect.Left = 0;
                        effectRect.Top = currentRect.Bottom - (int)SystemParameters.ResizeFrameHorizontalBorderHeight;
                        API.ExtTextOut(windowDeviceContext, 0, 0, (uint)API.ETO_OPAQUE, ref effectRect, null, (uint)0, null);

                        // Every device context taken by GetDCEx is released once the four strips
                        // are filled.
                        API.ReleaseDC(hwnd, windowDeviceContext);
                    }
                }

                // The message is marked handled whether or not composition is on, so the default
                // frame painting never runs.
                handled = true;
            }
            else if (msg == (int)API.WMessages.WM_GETMINMAXINFO)
            {
                // Leaves the system's values alone while two-screen mode is being entered or is
                // active, and also when the window is in its normal state. The limit below only
                // applies when the window is maximized or minimized.
                if (thisWindow.maximizingOver2Screens ||
                    thisWindow.restore2ScreenRect != Rect.Empty ||
                    thisWindow.WindowState != WindowState.Maximized && thisWindow.WindowState != WindowState.Minimized)
                    return IntPtr.Zero;
                // We need to tell the system what our size should be when maximized. Otherwise it will cover the whole screen,
                // including the taskbar.
                API.MINMAXINFO mmi = (API.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(API.MINMAXINFO));


                // Adjust the maximized size to fit the work area of the correct monitor
                int monitorWidth = 0;
                int monitorHeight = 0;
                System.Windows.Forms.Screen scrn = null;
                // Uses the monitor that holds the window. If no screen is returned, the primary
                // screen's maximized size is used instead.
                scrn = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(thisWindow).Handle);

                if (scrn != null)
                {
                    monitorWidth = scrn.WorkingArea.Width;
                    monitorHeight = scrn.WorkingArea.Height;
                }
                else
                {
                    // get primary monitor size
                    monitorWidth = (int)SystemParameters.MaximizedPrimaryScreenWidth;
                    monitorHeight = (int)SystemParameters.MaximizedPrimaryScreenHeight;
                }

                // The maximum track size is the monitor's working area plus the resize border on
                // each side, less one pixel per side. For example, a 1920x1040 work area with
                // 4-pixel borders gives 1926x1046. Other MINMAXINFO fields keep their system
                // values.
                mmi.ptMaxTrackSize.x = monitorWidth + (int)(2 * (SystemParameters.ResizeFrameVerticalBorderWidth - 1));
                mmi.ptMaxTrackSize.y = monitorHeight + (int)(2 * (SystemParameters.ResizeFrameHorizontalBorderHeight - 1));
                Marshal.StructureToPtr(mmi, lParam, false);
                handled = true;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Activates the window and restores the selected tool tab before the base class raises
        /// Initialized, so subscribers to that event see the restored tab.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            this.Activate();

            Init();
            base.OnInitialized(e);
        }

        /// <summary>
        /// While spanning screens, the window is moved back to its pre-span bounds before being
        /// stored, so the profile keeps a normal window rectangle. The profile's
        /// "IsMaximizedOver2Screens" flag then brings the span back on the next start.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {

            if (IsMaximizedOver2Screens())
            {
                // when maximized over 2 screens, the bounds are used for persisted position and size
                Left = restore2ScreenRect.Left;
                Top = restore2ScreenRect.Top;
                Width = restore2ScreenRect.Width;
                Height = restore2ScreenRect.Height;
                application.CurrentUserProfile.StoreWindow(this);
            }
        }

        #region IObbevikMainWindow Members

        /// <summary>
        /// Writes the window's layout to the user profile. It does nothing unless the application's
        /// main window is a MainWindow with its tool tab control present. The bounds of the open
        /// windows are stored last.
        /// </summary>
        public void StoreToProfile()
        {
            MainWindow w1 = Application.Current.MainWindow as MainWindow;
            if (w1 == null)
                return;
            if (w1.toolAreaTabControl == null)
                return;
            application.CurrentUserProfile.Set(profileSection, "IsMaximizedOver2Screens", IsMaximizedOver2Screens());
            application.CurrentUserProfile.Set(profileSection, "SelectedMainTab", w1.toolAreaTabControl.SelectedIndex);
            // The slider value is bound to WorkspaceLayoutZoom, so this is the current zoom.
            application.CurrentUserProfile.Set(profileSection, "WorkspaceZoom", workspaceSlider.Value);
            application.CurrentUserProfile.Set(profileSection, "ShowManualTools", ShowManualTools);

            application.CurrentUserProfile.Set(profileSection, "ContainerCount", documentContainerAreaControl.ContainerCount);
            // Only as many column widths as there are containers are written, up to three. They
            // use the en-US culture, so the decimal separator is always a dot whatever the user's
            // settings, and ArrangeAfterProfileChanged parses them back with the same culture.
            if (documentContainerAreaControl.ContainerCount > 0)
                application.CurrentUserProfile.Set(profileSection, "DocumentsColumn1_ActualWidth", documentContainerAreaControl.documentsColumn1.Width.Value.ToString(new CultureInfo("en-US")));
            if (documentContainerAreaControl.ContainerCount > 1)
                application.CurrentUserProfile.Set(profileSection, "DocumentsColumn2_ActualWidth", documentContainerAreaControl.documentsColumn2.Width.Value.ToString(new CultureInfo("en-US")));
            if (documentContainerAreaControl.ContainerCount > 2)
                application.CurrentUserProfile.Set(profileSection, "DocumentsColumn3_ActualWidth", documentContainerAreaControl.documentsColumn3.Width.Value.ToString(new CultureInfo("en-US")));
            application.CurrentUserProfile.Set(profileSection, "ThumbnailPreviewMode", (int)documentContainerAreaControl.ThumbnailPreviewMode);
            application.CurrentUserProfile.Set(profileSection, "IsDataAreaCollapsed", isDataAreaCollapsed);
            // Width stays unchanged while the area is collapsed, so this saves the expanded width
            // even when the area is collapsed.
            application.CurrentUserProfile.Set(profileSection, "DataAreaWidth", dataAreaColumn.Width.Value);

            application.CurrentUserProfile.Set(profileSection, "ViewOptionsVisibility", (int)documentContainerAreaControl.ViewOptionsVisibility);
            application.CurrentUserProfile.Set(profileSection, "ViewOptionsAreaMode", (int)documentContainerAreaControl.ViewOptionsAreaMode);

            application.CurrentUserProfile.Set(profileSection, "AutoContainerMode", documentContainerAreaControl.AutoContainerMode);
            application.CurrentUserProfile.Set(profileSection, "GlobalShowAll", ObbevikApplication.Current.GlobalProMode);

            application.CurrentUserProfile.StoreAllWindows();
        }

        /// <summary>
        /// Applies the profile in a set order. First the window bounds, then the data area width
        /// and its collapsed or expanded state, then the zoom and the shared scale transform, then
        /// the container settings and column widths. It stops after the bounds if the main window
        /// is not a MainWindow with a tool tab control.
        /// </summary>
        public void ArrangeAfterProfileChanged()
        {
            application.CurrentUserProfile.RestoreWindow(this);

            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            if (mw == null)
                return;
            if (mw.toolAreaTabControl == null)
                return;

            // Read back as the double it was stored as, with a default of 285 pixels.
            double dataWidth = application.CurrentUserProfile.GetDouble(profileSection, "DataAreaWidth", 285);
            dataAreaColumn.Width = new GridLength(dataWidth);
            // Restoring the expanded state goes through the same path as a click on the border. It
            // is a no-op when the area is not collapsed.
            if (application.CurrentUserProfile.GetBool(profileSection, "IsDataAreaCollapsed"))
                CollapseDataArea();
            else
                dataAreaBorder_MouseLeftButtonDown(this, null);

            mw.toolAreaTabControl.SelectedIndex = application.CurrentUserProfile.GetInt(profileSection, "SelectedMainTab", mw.toolAreaTabControl.SelectedIndex);

            WorkspaceLayoutZoom = application.CurrentUserProfile.GetDouble(profileSection, "WorkspaceZoom", 1d);
            UpdateWorkspaceZoom();

            // A ScaleTransform that already exists is kept as it is. A new one takes the current
            // zoom on both axes and is shared by the tool area and the data area, so both scale
            // together.
            ScaleTransform st = null;
            if (mw.toolAreaTabControl.LayoutTransform != null)
                st = mw.toolAreaTabControl.LayoutTransform as ScaleTransform;
            if (st == null)
            {
                st = new ScaleTransform(mw.WorkspaceLayoutZoom, mw.WorkspaceLayoutZoom);
                mw.toolAreaTabControl.LayoutTransform = st;
                mw.dataAreaTabControl.LayoutTransform = st;
            }

            // The two-way binding from the constructor also pushes this count into the application
            // options.
            documentContainerAreaControl.ContainerCount = application.CurrentUserProfile.GetInt(profileSection, "ContainerCount", 1);

            // The stored integer is cast straight to the enum, with the current mode as the
            // default.
            documentContainerAreaControl.ThumbnailPreviewMode = (ThumbnailPreviewMode)application.CurrentUserProfile.GetInt(profileSection, "ThumbnailPreviewMode", (int)documentContainerAreaControl.ThumbnailPreviewMode);

            // The default of 0 corresponds to Visibility.Visible.
            documentContainerAreaControl.ViewOptionsVisibility = (Visibility)application.CurrentUserProfile.GetInt(profileSection, "ViewOptionsVisibility", 0);
            documentContainerAreaControl.ViewOptionsAreaMode = (ViewOptionsAreaMode)application.CurrentUserProfile.GetInt(profileSection, "ViewOptionsAreaMode", 0);

            documentContainerAreaControl.AutoContainerMode = application.CurrentUserProfile.GetBool(profileSection, "AutoContainerMode", true);

            // The saved widths come back as star sizes. The first column defaults to 100 and the
            // others to 0. double.Parse throws if a stored value is not a number in en-US format.
            if (documentContainerAreaControl.ContainerCount > 0)
                documentContainerAreaControl.documentsColumn1.Width = new GridLength(double.Parse(application.CurrentUserProfile.GetString(profileSection, "DocumentsColumn1_ActualWidth", "100"), new CultureInfo("en-US")), GridUnitType.Star);
            if (documentContainerAreaControl.ContainerCount > 1)
                documentContainerAreaControl.documentsColumn2.Width = new GridLength(double.Parse(application.CurrentUserProfile.GetString(profileSection, "DocumentsColumn2_ActualWidth", "0"), new CultureInfo("en-US")), GridUnitType.Star);
            if (documentContainerAreaControl.ContainerCount > 2)
                documentContainerAreaControl.documentsColumn3.Width = new GridLength(double.Parse(application.CurrentUserProfile.GetString(profileSection, "DocumentsColumn3_ActualWidth", "0"), new CultureInfo("en-US")), GridUnitType.Star);

            ShowManualTools = application.CurrentUserProfile.GetBool(profileSection, "ShowManualTools", false);

            // Called after all view settings are applied, so the check boxes show the restored
            // state.
            documentContainerAreaControl.UpdateViewCheckBoxes();
        }

        /// <summary>
        /// Saves the window layout and then has each tab's container save its columns under that
        /// tab's index. Every tab item has to be a ObbevikTabItem, or the cast throws.
        /// </summary>
        public void AllSettingsToUserProfile()
        {
            StoreToProfile();
            //save column widths
            int iTabIndex = 0;
            foreach (ObbevikTabItem iTabItem in toolAreaTabControl.Items)
            {
                ObbevikToolAreaContainer obbevikToolAreaContainer = iTabItem.Content as ObbevikToolAreaContainer;
                // A tab that was never selected has not loaded its content yet.
                if (obbevikToolAreaContainer != null)
                    obbevikToolAreaContainer.SaveColumns(iTabIndex);
                iTabIndex++;
            }
        }

        /// <summary>
        /// Every message box for the application goes through MessageBoxWindow.
        /// </summary>
        public MessageBoxResult ObbevikMessageBoxShow(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBoxWindow.Show(messageBoxText, caption, button, icon);
        }

        /// <summary>
        /// The input reaches the application through its ProfileSaveInputString property: that
        /// property is seeded with the caller's text, and the return value is reset to 0. After the
        /// call, both are read back, so the caller gets what those properties hold and not the ref
        /// value changed by the inner call.
        /// </summary>
        public long ObbevikSimpleInputShow(string caption, string message, ref string input)
        {
            AimApplication.Current.ProfileSaveInputString = input;
            AimApplication.Current.ProfileSaveRetValue = 0;
            AimApplication.Current.ObbevikSimpleInputShow(caption, message, ref input);
            input = AimApplication.Current.ProfileSaveInputString;
            return AimApplication.Current.ProfileSaveRetValue;
        }

        #endregion

        /// <summary>
        /// A fixed key. Assigning a new one has no effect.
        /// </summary>
        string IObbevikUIObject.Key
        {
            get
            {
                return "MainFrame";
            }
            set
            { }
        }

        /// <summary>
        /// Runs ArrangeAfterProfileChanged and traces how long it took. It then restores the global
        /// "show all" mode and refreshes the view check boxes. The cast in the tab loop needs every
        /// tab item to be a ObbevikTabItem. While InitializeComponent is still building the window
        /// it does nothing; MainWindowInitialized applies the profile once the window is built.
        /// </summary>
        public void AllSettingsFromUserProfile()
        {
            if (toolAreaTabControl == null)
                return;
            int iTabIndex = 0;
            MeasTime moduleMeasTimeI = new MeasTime();
            ArrangeAfterProfileChanged();
            Trace.WriteLine(moduleMeasTimeI.StopMessage(1, "ArrangeAfterProfileChanged"));
            MeasTime moduleMeasTimeII = new MeasTime();
            foreach (ObbevikTabItem iTabItem in toolAreaTabControl.Items)
            {
                ObbevikToolAreaContainer obbevikToolAreaContainer = iTabItem.Content as ObbevikToolAreaContainer;
                if (obbevikToolAreaContainer != null)
                    obbevikToolAreaContainer.ArrangeToolAreasAfterLoad(iTabIndex);
                iTabIndex++;
            }

            IxbeRia.App.ObbevikApplication.Current.GlobalProMode = application.CurrentUserProfile.GetBool(profileSection, "GlobalShowAll", false);
            documentContainerAreaControl.UpdateViewCheckBoxes();
            Trace.WriteLine(moduleMeasTimeII.StopMessage(1, "AllSettingsFromUserProfile"));
        }

        #region Title-Bar-Buttons
        /// <summary>
        /// Close raises Closing, so MainForm_Closing stores the pre-span bounds first if the window
        /// is spanning.
        /// </summary>
        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Needs at least two screens. A non-primary screen qualifies when it is at least half the
        /// primary working-area height and its vertical range includes the primary's top plus that
        /// half height. For example, a 1920x1080 primary at 0,0 with a 1040-pixel working area
        /// gives 520. A 1080-pixel screen at 1920,0 covers 0 to 1080, which contains 520, so the
        /// method returns true.
        /// </summary>
        internal bool IsMaximizeOver2ScreensAvailable()
        {
            if (System.Windows.Forms.Screen.AllScreens.Length < 2)
                return false;

            // Get the working area of the main/primary screen. Used to calculate a possible size (double height) of a secondary screen
            int height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2;
            int screen2Top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top;
            int screen2Bottom = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom;

            foreach (System.Windows.Forms.Screen scrn in System.Windows.Forms.Screen.AllScreens)
            {
                if (scrn.Primary)
                    continue;
                // a possible candidate for the maximized position has to meet these criteria
                if (scrn.Bounds.Height < height)
                    continue;

                if (scrn.Bounds.Bottom < (screen2Top + height))
                    continue;

                if (scrn.Bounds.Top > (screen2Top + height))
                    continue;
                // meets the criterias: a secondary screen found with a possible size of double height of the first one

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false and changes nothing when the window is not spanning. Otherwise it clears
        /// the span marker, puts back the saved bounds, resize mode and window state, and tells the
        /// document area.
        /// </summary>
        internal bool RestoreFrom2ScreensWindow()
        {
            if (!IsMaximizedOver2Screens())
                return false;

            Rect r = restore2ScreenRect;
            // Clearing the marker first lets WndProc limit the maximized size again when the saved
            // window state is applied.
            restore2ScreenRect = System.Windows.Rect.Empty;

            Left = r.Left;
            Top = r.Top;
            Width = r.Width;
            Height = r.Height;

            // restore values for WPF window
            ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
            WindowState = restoreWindowState;

            documentContainerAreaControl.IsMaximizedOver2Screens = false;
            return true;
        }

        /// <summary>
        /// A non-empty restore rectangle is the only sign of two-screen mode.
        /// </summary>
        internal bool IsMaximizedOver2Screens()
        {
            if (restore2ScreenRect != System.Windows.Rect.Empty)
                return true;

            return false;
        }

        /// <summary>
        /// The title-bar button works as a toggle: it leaves the span if the window is spanning,
        /// and enters it otherwise.
        /// </summary>
        private void MaximizeOver2ScreensWindow(object sender, RoutedEventArgs e)
        {

            if (RestoreFrom2ScreensWindow())
                return;

            Activate2ScreenMode();
        }

        /// <summary>
        /// Spreads the window across the primary screen and every screen next to it. It starts from
        /// the primary's working area and then checks each screen, including the primary, against
        /// the same test as IsMaximizeOver2ScreensAvailable. The result runs from the smallest left
        /// edge to the largest right edge, and from the lowest top edge to the highest bottom edge
        /// shared by those screens.
        /// </summary>
        internal void Activate2ScreenMode()
        {
            // Cleared first, so a failed check below leaves the window counted as not spanning.
            restore2ScreenRect = System.Windows.Rect.Empty;
            if (!IsMaximizeOver2ScreensAvailable())
                return;

            // Set for the length of the move so WndProc does not limit sizes meanwhile.
            maximizingOver2Screens = true;
            // Get the working area of the main/primary screen. Used to calculate a possible size (double height) of a secondary screen
            int height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2;
            int screen2Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top;
            int screen2Bottom = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom;
            // initialized to primary screen ...
            int left = 0;
            int top = screen2Top;
            int width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;
            int height2 = screen2Bottom;

            // then detect the left most and top most and right most pos
            foreach (System.Windows.Forms.Screen scrn in System.Windows.Forms.Screen.AllScreens)
            {
                // a possible candidate for the maximized position has to meet these criteria
                if (scrn.Bounds.Height < height)
                    continue;

                if (scrn.Bounds.Bottom < (screen2Top + height))
                    continue;

                if (scrn.Bounds.Top > (screen2Top + height))
                    continue;

                // found
                if (scrn.Bounds.Left < left)
                    left = scrn.Bounds.Left;
                if (scrn.Bounds.Right > width)
                    width = scrn.Bounds.Right;
                if (scrn.Bounds.Top > top)
                    top = scrn.Bounds.Top;
                if (scrn.Bounds.Bottom < height2)
                    height2 = scrn.Bounds.Bottom;
            }

            // A maximized window's own position is the maximized one. RestoreBounds gives the
            // normal-state rectangle to go back to and to save.
            if(WindowState == WindowState.Maximized)
            {
                // use bounds of restored window for persisting
                restore2ScreenRect = RestoreBounds;
            }
            else
            {
                // save current size and position to restore when unmaximizing
                restore2ScreenRect = new Rect(Left, Top, Width, Height);
            }
            // Saved so that restoring returns to maximized or normal, whichever the window was in
            // before spanning.
            restoreWindowState = WindowState;

            Left = left;
            Top = top;
            Width = width - left;
            Height = height2 - top;

            // While spanning, the window is fixed in size and left in the normal state, so the
            // maximize logic and the resize grip cannot reshape it.
            ResizeMode = System.Windows.ResizeMode.NoResize;
            WindowState = WindowState.Normal;

            documentContainerAreaControl.IsMaximizedOver2Screens = true;

            // Cleared only after the new bounds are applied, so WndProc left sizes alone during
            // the whole move.
            maximizingOver2Screens = false;
        }

        /// <summary>
        /// Leaves two-screen mode first, then toggles the window. A window that was normal becomes
        /// maximized, and any other state becomes normal. A spanning window counts as normal, so
        /// double-clicking it leads to maximized.
        /// </summary>
        internal void MaximizeRestoreWindow()
        {
            if (WindowState == System.Windows.WindowState.Normal)
            {
                RestoreFrom2ScreensWindow();
                WindowState = System.Windows.WindowState.Maximized;
            }
            else
            {
                RestoreFrom2ScreensWindow();
                WindowState = System.Windows.WindowState.Normal;
            }
        }

        private void MaximizeWindow(object sender, RoutedEventArgs e)
        {
            MaximizeRestoreWindow();
        }

        private void MinimizeWindow(object sender, RoutedEventArgs e)
        {
            // Minimizing keeps the span marker, so the window is still counted as spanning
            // afterwards.
            WindowState = System.Windows.WindowState.Minimized;
        }
        /// <summary>
        /// Handles the custom title bar. A double-click toggles maximize. A single press hands the
        /// drag to Windows by releasing mouse capture and sending a caption hit, which starts the
        /// native move. No drag starts while the window is spanning two screens.
        /// </summary>
        private void MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            WindowInteropHelper windowHandle = new WindowInteropHelper(this);
            // The handle is read on every press because the native message has to be sent to this
            // window's handle.
            IntPtr hWnd = windowHandle.Handle;

            if (e.ClickCount == 2)
            {
                MaximizeRestoreWindow();
            }
            else if (!IsMaximizedOver2Screens())
            {
                // Mouse capture has to be released, or Windows will not start its move loop for
                // the caption message.
                API.ReleaseCapture();
                API.SendMessage(hWnd, (uint)API.WMessages.WM_NCLBUTTONDOWN, (IntPtr)API.HitTestValues.HTCAPTION, (IntPtr)0);
            }
        }
        #endregion

        #region Private Member
        /// <summary>
        /// Selects the tool tab whose name matches the "SelectedToolAreaTab" profile value,
        /// ignoring case. The first match wins, and an empty or missing value keeps the current
        /// selection. The loop needs every tab item to be a TabItem.
        /// </summary>
        private void Init()
        {
            MeasTime moduleMeasTime = new MeasTime();
            string selectedToolAreaTabProfile = application.Profile.GetString(profileSection, "SelectedToolAreaTab");
            if (selectedToolAreaTabProfile != null && selectedToolAreaTabProfile.Length > 0)
            {
                foreach (TabItem ti in toolAreaTabControl.Items)
                {
                    if (String.Compare(ti.Name, selectedToolAreaTabProfile, true) == 0)
                    {
                        toolAreaTabControl.SelectedItem = ti;
                        restoredToolAreaTab = ti;
                        break;
                    }
                }
            }
            // The time for this step is traced under the "UIConfiguration_Init" label.
            Trace.WriteLine(moduleMeasTime.StopMessage(1, "UIConfiguration_Init"));
        }
        #endregion
    }
}

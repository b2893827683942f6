/*
 * Hosts open image documents as tabs. Each tab is an AimViewers whose DataContext is an
 * ObjectDataProvider wrapping a ObbevikUIServiceInstance, and ViewersToInstance unwraps that chain so
 * the browse and close actions can reach named proxies such as Document.ShortFileName and
 * File.Close. Selecting a tab moves the SelectedViewerChanged forwarding to the new viewers,
 * publishes its data provider as the application's current document, and hides the gallery. The
 * gallery swaps the template's mainBorder for the galleryPanel list with a fade, and
 * galleryEnabled records which of the two is showing. Each time the options context menu opens,
 * its check marks are refreshed from this control and the enclosing DocumentContainerAreaControl.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using IxbeRia.AIM.Viewer;
using IxbeRia.App;
using IxbeRia.Interface;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for DocumentContainerControl.xaml
    /// </summary>
    public partial class DocumentContainerControl : TabControl
    {
        #region Private members


        /// <summary>
        /// Options menu taken from the containerOptionsMenu resource. It stays null if that
        /// resource is absent, and then ContextMenuOpened does nothing.
        /// </summary>
        private ContextMenu contextMenu;

        /// <summary>
        /// The viewers whose SelectedViewerChanged is being forwarded. OnSelectionChanged
        /// unsubscribes it before replacing it, so only the selected tab raises this control's
        /// event.
        /// </summary>
        private AimViewers currentViewers;

        /// <summary>
        /// Template parts are looked up by name on the first ShowGallery call that gets past its
        /// state check, and cached from then on.
        /// </summary>
        private ListBox galleryPanel;
        private Border mainBorder;

        /// <summary>
        /// Becomes true as soon as ShowGallery(true) starts, before its fade finishes. ShowGallery
        /// uses it to ignore requests for the state already shown.
        /// </summary>
        private bool galleryEnabled = false;

        #endregion

        #region Dependency property

        /// <summary>
        /// Defaults to Non. ContextMenuOpened reads it to tick the matching preview-mode item.
        /// </summary>
        public static readonly DependencyProperty ThumbnailPreviewModeProperty = DependencyProperty.Register("ThumbnailPreviewMode", typeof(IxbeRia.Controls.ThumbnailPreviewMode), typeof(DocumentContainerControl), new UIPropertyMetadata(IxbeRia.Controls.ThumbnailPreviewMode.Non));

        #endregion

        #region Event

        /// <summary>
        /// Raised with this control as sender whenever the selected tab's viewers report a change
        /// of selected viewer.
        /// </summary>
        public event EventHandler SelectedViewerChanged;

        #endregion

        #region Constructor

        public DocumentContainerControl()
        {
            InitializeComponent();

            // The menu gets this control as DataContext so its bindings can reach properties such
            // as ThumbnailPreviewMode.
            if (Resources.Contains("containerOptionsMenu"))
            {
                contextMenu = Resources["containerOptionsMenu"] as ContextMenu;

                if (contextMenu != null)
                {
                    contextMenu.DataContext = this;
                }
            }

            // Binds the control's own IsActivated property to HasDocumentFocus, so setting
            // HasDocumentFocus (default true) drives the activated state.
            System.Windows.Data.Binding hasDocumentFocusBinding = new System.Windows.Data.Binding();
            hasDocumentFocusBinding.Path = new PropertyPath(HasDocumentFocusProperty);
            hasDocumentFocusBinding.Source = this;
            SetBinding(IxbeRia.Controls.ExtendedTabControl.IsActivatedProperty, hasDocumentFocusBinding);
        }

        #endregion

        #region Public methods

        //-------------------------------------------------------

        public AimViewers Viewers() { return this.Items.CurrentItem as AimViewers; }

        //-------------------------------------------------------

        #endregion

        #region Public members

        //-------------------------------------------------------
        public IxbeRia.Controls.ThumbnailPreviewMode ThumbnailPreviewMode
        {
            get { return (IxbeRia.Controls.ThumbnailPreviewMode)GetValue(ThumbnailPreviewModeProperty); }
            set { SetValue(ThumbnailPreviewModeProperty, value); }
        }

        //-------------------------------------------------------

        private void OnGallery(object sender, RoutedEventArgs e)
        {
            // Each gallery click flips between gallery view and document view.
            ShowGallery(!galleryEnabled);
        }
        //-------------------------------------------------------
        //-------------------------------------------------------
        public static readonly DependencyProperty HasDocumentFocusProperty = DependencyProperty.Register("HasDocumentFocus", typeof(bool), typeof(DocumentContainerControl), new UIPropertyMetadata(true));     
        public bool HasDocumentFocus
        {
            get { return (bool)GetValue(HasDocumentFocusProperty); }
            set { SetValue(HasDocumentFocusProperty, value); }
        }
        //-------------------------------------------------------
        //-------------------------------------------------------
        #endregion

        #region Thumb nail feed back

        private void OnThumbnailControlGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            AimImageThumbnailControl thumbnailControl = sender as AimImageThumbnailControl;

            if (thumbnailControl == null)
            {
                return;
            }

            // Dims the dragged thumbnail to 0.7 while drag feedback is being given.
            thumbnailControl.Opacity = 0.7f;
        }

        //-------------------------------------------------------

        #endregion

        #region TabControl member 
        //-------------------------------------------------------
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Detaches from the previous tab's viewers first, so a tab that is no longer selected
            // stops raising SelectedViewerChanged here.
            if (this.currentViewers != null)
            {
                this.currentViewers.SelectedViewerChanged -= new EventHandler(Viewer_SelectedViewerChanged);
                this.currentViewers = null;
            }
            // Only the first added item counts. If it is not an AimViewers, nothing is subscribed
            // and the current document is left as it was; if no item was added, the current
            // document is cleared.
            if (e.AddedItems.Count > 0)
            {
            AimViewers viewers = e.AddedItems[0] as AimViewers;
                this.currentViewers = viewers;
                if (this.currentViewers !=null)
                {
                    this.currentViewers.SelectedViewerChanged += new EventHandler(Viewer_SelectedViewerChanged);
                }
            // The viewers' DataContext becomes the application's current document. It is cast to
            // DataSourceProvider, which the ObjectDataProvider expected by ViewersToInstance
            // derives from.
            if (viewers != null) AimApplication.Current.CurrentDocument = (System.Windows.Data.DataSourceProvider)viewers.DataContext;
            }
            else
            {
                AimApplication.Current.CurrentDocument = null;
            }

            // Any tab change returns to document view before the base class updates the selection
            // state.
            this.ShowGallery(false);
            base.OnSelectionChanged(e);
        }



        #endregion

        #region Helper methods

        private void OnBrowseDocuments(object sender, RoutedEventArgs e)
        {
            // A new menu is built on every click, so it lists exactly the tabs present at that
            // moment.
            ContextMenu contextMenu = new ContextMenu();

            for (int i = 0; i < this.Items.Count; i++)
            {
                ObbevikUIServiceInstance instance = ViewersToInstance(this.Items[i]);

                if (instance != null)
                {
                    MenuItem menuItem = new MenuItem();

                    // The tooltip shows the full-name proxy and the header shows the short name.
                    // If the short name is missing, the tooltip text becomes the header, and tabs
                    // with neither are left out of the list.
                    if (instance.proxiesByName.ContainsKey("Document.FileNameToolTip"))
                    {
                        menuItem.ToolTip = instance.proxiesByName["Document.FileNameToolTip"].StringValue;
                    }

                    if (instance.proxiesByName.ContainsKey("Document.ShortFileName"))
                    {
                        menuItem.Header = instance.proxiesByName["Document.ShortFileName"].StringValue;
                    }

                    if (menuItem.Header == null)
                    {
                        menuItem.Header = menuItem.ToolTip;
                    }

                    if (menuItem.Header != null)
                    {
                        menuItem.Click += new RoutedEventHandler(menuItem_Click);
                        // The tab item itself is stored as DataContext so menuItem_Click can
                        // select it.
                        menuItem.DataContext = this.Items[i];
                        contextMenu.Items.Add(menuItem);
                    }
                }
            }

            contextMenu.IsOpen = true;
        }

        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;

            if (element == null)
            {
                return;
            }

            AimViewers viewers = element.DataContext as AimViewers;

            if (viewers == null)
            {
                return;
            }

            // Selecting the item runs OnSelectionChanged, which updates the current document and
            // hides the gallery.
            this.SelectedItem = viewers;
        }

        private void OnOptions(object sender, RoutedEventArgs e)
        {
            // Opens the control's ContextMenu property, not the contextMenu field read from
            // resources.
            ContextMenu.IsOpen = true;
        }

        private void OnExposeMode(object sender, RoutedEventArgs e)
        {
            ShowGallery(true);
        }

        /// <summary>
        /// Does nothing when the requested state is already shown, or when either template part
        /// cannot be found, for example before the template has been applied.
        /// </summary>
        private void ShowGallery(bool show)
        {
            if (show && galleryEnabled)
            {
                return;
            }
            else if (!show && !galleryEnabled)
            {
                return;
            }

            if (galleryPanel == null)
            {
                galleryPanel = VisualTreeHelperEx.FindVisualChild(this, "galleryPanel") as ListBox;

                if (galleryPanel == null)
                {
                    return;
                }
            }

            if (mainBorder == null)
            {
                mainBorder = VisualTreeHelperEx.FindVisualChild(this, "mainBorder") as Border;

                if (mainBorder == null)
                {
                    return;
                }
            }

            if (show)
            {
                // To show the gallery, mainBorder fades from 1 to 0 over 200 ms. The Completed
                // handler then hides it and fades galleryPanel from 0 to 1 over another 200 ms.
                DoubleAnimation fadeOutStoryBoardAnimation = new DoubleAnimation(1.0, 0, new Duration(new TimeSpan(0, 0, 0, 0, 200)));
                Storyboard.SetTargetProperty(fadeOutStoryBoardAnimation, new PropertyPath("Opacity"));

                Storyboard fadeOutStoryboard = new Storyboard();
                fadeOutStoryboard.Children.Add(fadeOutStoryBoardAnimation);

                // With FillBehavior.Stop, the animated Opacity falls back to its local value when
                // the storyboard ends. That is why the handler sets Opacity to 0 explicitly;
                // otherwise the border would jump back to full opacity.
                fadeOutStoryboard.FillBehavior = FillBehavior.Stop;
                fadeOutStoryboard.Completed += new EventHandler(delegate(object senderB, EventArgs eB)
                    {
                        fadeOutStoryboard.Children.Clear();

                        if (!galleryEnabled)
                        {
                            return;
                        }

                        mainBorder.Opacity = 0;
                        mainBorder.Visibility = Visibility.Hidden;

                        galleryPanel.Visibility = Visibility.Visible;

                        DoubleAnimation fadeInStoryBoardAnimation = new DoubleAnimation(0, 1.0, new Duration(new TimeSpan(0, 0, 0, 0, 200)));
                        Storyboard.SetTargetProperty(fadeInStoryBoardAnimation, new PropertyPath("Opacity"));

                        Storyboard fadeInStoryboard = new Storyboard();
                        fadeInStoryboard.Children.Add(fadeInStoryBoardAnimation);

                        fadeInStoryboard.FillBehavior = FillBehavior.Stop;
                        fadeInStoryboard.Completed += new EventHandler(delegate(object senderB1, EventArgs eB1)
                            {
                                fadeInStoryboard.Children.Clear();
                                // For the same reason, the panel needs this local value or it
                                // would revert to the Opacity it had before the fade-in.
                                galleryPanel.Opacity = 1;
                            });

                        fadeInStoryboard.Begin(galleryPanel);
                    });

                fadeOutStoryboard.Begin(mainBorder);

                // Set at once, so a second request during the 400 ms transition is treated as
                // already shown.
                galleryEnabled = true;
            }
            else
            {
                // Hiding is instant, with no animation. It also resets both opacities, so a later
                // show starts from 1 and 0 again.
                galleryPanel.Opacity = 0;
                galleryPanel.Visibility = Visibility.Hidden;

                mainBorder.Visibility = Visibility.Visible;
                mainBorder.Opacity = 1;

                galleryEnabled = false;
            }
        }

        private void OnThumbnailSelect(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;

            if (element == null)
            {
                return;
            }

            AimViewers viewer = element.DataContext as AimViewers;

            if (viewer == null)
            {
                return;
            }

            // Moves the current item of the default view over ItemsSource rather than setting
            // SelectedItem. Viewers() reads this same CurrentItem.
            System.ComponentModel.ICollectionView collectionView = System.Windows.Data.CollectionViewSource.GetDefaultView(this.ItemsSource);

            if (collectionView == null)
            {
                return;
            }

            collectionView.MoveCurrentTo(viewer);
            ShowGallery(false);
        }

        private void ContextMenuOpened(object sender, RoutedEventArgs e)
        {
            if (contextMenu == null)
            {
                return;
            }

            // Null when the control is not inside a DocumentContainerAreaControl; in that case
            // only the preview-mode items are updated.
            DocumentContainerAreaControl documentContainerArea = VisualTreeHelperEx.FindVisualParent(this, typeof(DocumentContainerAreaControl)) as DocumentContainerAreaControl;

            foreach (Object menuItemObject in contextMenu.Items)
            {
                MenuItem menuItem = menuItemObject as MenuItem;

                if (menuItem != null && menuItem.Command != null)
                {
                    // Items are matched by their command instance. Each tick is recomputed from
                    // the current value, so no mark carries over between openings.
                    if (menuItem.Command.Equals(DocumentContainerAreaControl.PreviewModeNonCommand))
                    {
                        menuItem.IsChecked = ThumbnailPreviewMode == IxbeRia.Controls.ThumbnailPreviewMode.Non;
                    }
                    else if (menuItem.Command.Equals(DocumentContainerAreaControl.PreviewModeSmallCommand))
                    {
                        menuItem.IsChecked = ThumbnailPreviewMode == IxbeRia.Controls.ThumbnailPreviewMode.Small;
                    }
                    else if (menuItem.Command.Equals(DocumentContainerAreaControl.PreviewModeLargeCommand))
                    {
                        menuItem.IsChecked = ThumbnailPreviewMode == IxbeRia.Controls.ThumbnailPreviewMode.Large;
                    }
                    else if (menuItem.Command.Equals(DocumentContainerAreaControl.ContainerCount1Command))
                    {
                        menuItem.IsChecked = false;
                    }

                    // For the ContainerCount1 command, this later assignment overrides the one
                    // made in the preview-mode chain above.
                    if (documentContainerArea != null)
                    {
                        if (menuItem.Command.Equals(DocumentContainerAreaControl.ContainerCount1Command))
                        {
                            menuItem.IsChecked = documentContainerArea.ContainerCount == 1;
                        }
                        else if (menuItem.Command.Equals(DocumentContainerAreaControl.ContainerCount2Command))
                        {
                            menuItem.IsChecked = documentContainerArea.ContainerCount == 2;
                        }
                        else if (menuItem.Command.Equals(DocumentContainerAreaControl.ContainerCount3Command))
                        {
                            menuItem.IsChecked = documentContainerArea.ContainerCount == 3;
                        }
                        else if (menuItem.Command.Equals(DocumentContainerAreaControl.AutoContainerModeCommand))
                        {
                            menuItem.IsChecked = documentContainerArea.AutoContainerMode;
                        }
                        else if (menuItem.Command.Equals(DocumentContainerAreaControl.MultiViewOptionsAreaCommand))
                        {
                            menuItem.IsChecked = documentContainerArea.ViewOptionsAreaMode == ViewOptionsAreaMode.Multi;
                        }
                        else if (menuItem.Command.Equals(DocumentContainerAreaControl.SingleViewOptionsAreaCommand))
                        {
                            menuItem.IsChecked = documentContainerArea.ViewOptionsAreaMode == ViewOptionsAreaMode.Single;
                        }
                    }
                }
            }
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            // The sender must carry the tab's ObjectDataProvider as its DataContext; otherwise
            // nothing happens. Closing is handed to the File.Close proxy's command rather than
            // done by removing the item here.
            ObbevikUIServiceInstance instance = ViewersToInstance(sender);

            if (instance == null)
            {
                return;
            }

            if (instance.proxiesByName.ContainsKey("File.Close"))
            {
                instance.proxiesByName["File.Close"].ExecuteCommand.Execute(null);
            }
        }

        private void Viewer_SelectedViewerChanged(object sender, EventArgs args)
        {
            if (SelectedViewerChanged != null)
            {
                SelectedViewerChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unwraps the element's DataContext as an ObjectDataProvider, then its ObjectInstance as a
        /// ObbevikUIServiceInstance. Returns null at the first link that does not match.
        /// </summary>
        private ObbevikUIServiceInstance ViewersToInstance(Object viewers)
        {
            FrameworkElement element = viewers as FrameworkElement;

            if (element == null)
            {
                return null;
            }

            System.Windows.Data.ObjectDataProvider dataProvider = element.DataContext as System.Windows.Data.ObjectDataProvider;

            if (dataProvider == null)
            {
                return null;
            }

            return dataProvider.ObjectInstance as ObbevikUIServiceInstance;
        }

        #endregion
    }
}

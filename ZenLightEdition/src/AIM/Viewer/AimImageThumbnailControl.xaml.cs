/*
 * Thumbnail for an image document that keeps tab selection and the application's current document
 * in step. Turning Selected on selects the enclosing TabItem and makes the matching document
 * current. While loaded, the control listens for current-document changes and turns Selected on
 * when the new current document wraps the same service instance as its own DataContext. Documents
 * are matched by comparing the instance field of the ObbevikUIServiceInstance held in each
 * ObjectDataProvider.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using IxbeRia.Utilities;

namespace IxbeRia.AIM.Viewer
{
    /// <summary>
    /// Interaction logic for AimImageThumbnailControl.xaml
    /// </summary>
    public partial class AimImageThumbnailControl : UserControl
    {
        public static readonly DependencyProperty FileNameToolTipProperty =
            DependencyProperty.Register("FileNameToolTip", typeof(string), typeof(AimImageThumbnailControl),
                                        new UIPropertyMetadata(""));

        public string FileNameToolTip
        {
            get { return GetValue(FileNameToolTipProperty) as string; }
            set { SetValue(FileNameToolTipProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so the callback only runs after Selected has been set false and then
        /// true again.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty =
           DependencyProperty.Register("Selected", typeof(bool), typeof(AimImageThumbnailControl),
                                       new UIPropertyMetadata(true, SelectedChanged));

        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(AimImageThumbnailControl));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private static void SelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a switch to true has an effect; turning Selected off leaves the tab and the
            // current document as they are.
            if (!(bool)e.NewValue)
                return;

            AimImageThumbnailControl control = d as AimImageThumbnailControl;
            TabItem tabItem = VisualTreeHelperEx.FindVisualParent(d, typeof(TabItem)) as TabItem;
            // The TabControl is searched upward from the found TabItem, not from this control.
            TabControl tabControl = VisualTreeHelperEx.FindVisualParent(tabItem, typeof(TabControl)) as TabControl;
            // Outside a TabControl the binding on Selected is removed, so later changes of its
            // bound source no longer reach this control.
            if (tabControl == null)
            {
                BindingOperations.ClearBinding(control, SelectedProperty);
                return;
            }

            // The enclosing tab is selected before the document lookup, so it stays selected even
            // if that lookup ends early.
            if (tabItem != null && !tabItem.IsSelected)
                tabItem.IsSelected = true;

            // Any exception from the lookup below is caught and ignored, leaving the tab selection
            // in place.
            try
            {
                ObjectDataProvider provider = control.DataContext as ObjectDataProvider;
                if (provider == null)
                    return;

                ObbevikUIServiceInstance service = provider.ObjectInstance as ObbevikUIServiceInstance;
                if (service == null)
                    return;

                // Linear search over the documents: entries that aren't ObjectDataProviders are
                // skipped, and the first one whose service has the same instance becomes current.
                for (int i = 0; i < AimApplication.Current.Documents.Count; i++)
                {
                    ObjectDataProvider documentProvider = AimApplication.Current.Documents[i] as ObjectDataProvider;
                    if (documentProvider != null)
                    {
                        ObbevikUIServiceInstance documentService = documentProvider.ObjectInstance as ObbevikUIServiceInstance;

                        if (documentService != null && documentService.instance == service.instance)
                        {
                            AimApplication.Current.CurrentDocument = documentProvider;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public AimImageThumbnailControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the application's CurrentDocumentChanged while the control is loaded. It only
        /// ever sets Selected to true; if Selected was false, SelectedChanged then selects the tab
        /// and makes the matching document current.
        /// </summary>
        private void Documents_CurrentChanged(object sender, System.EventArgs e)
        {
            try
            {
                ObjectDataProvider currentDataProvider = AimApplication.Current.CurrentDocument as ObjectDataProvider;
                ObjectDataProvider dataProvider = DataContext as ObjectDataProvider;
                if (currentDataProvider != null && dataProvider != null)
                {
                    ObbevikUIServiceInstance currentService = currentDataProvider.ObjectInstance as ObbevikUIServiceInstance;
                    ObbevikUIServiceInstance service = dataProvider.ObjectInstance as ObbevikUIServiceInstance;

                    if (currentService != null && service != null && currentService.instance == service.instance)
                        Selected = true;
                }
            }
            catch
            {
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Subscribing on load and unsubscribing on unload keeps the application-wide event
            // from reaching, and keeping alive, a thumbnail that has left the tree.
            AimApplication.Current.CurrentDocumentChanged += Documents_CurrentChanged;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            AimApplication.Current.CurrentDocumentChanged -= Documents_CurrentChanged;
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Runs the bound Command with a null parameter; CanExecute is not checked first.
            if (Command != null)
                Command.Execute(null);
        }
    }
}

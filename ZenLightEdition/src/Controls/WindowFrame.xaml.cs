/*
 * Restores its placement from the application profile once the native window exists and stores it
 * on close. A change to any of the four mode properties goes through UpdateStyle. Help mode
 * switches the cursor, and unless global pro mode is on, the advanced-mode value is saved per user
 * under the runtime type name and the window's key. Setting the key loads that value back. In help
 * mode, a left click opens the help file for the clicked element and ends help mode in the main
 * window too.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using IxbeRia.App;
using System.Windows.Input;
using IxbeRia.Interface;
using System.IO;
using IxbeRia.Utilities;



namespace IxbeRia.Controls
{
    public partial class WindowFrame : Window, IObbevikUIObject
    {
        #region Dependency properties

        public static readonly DependencyProperty ShowAdvancedModeProperty =
            DependencyProperty.Register("ShowAdvancedMode", typeof(bool), typeof(WindowFrame), new PropertyMetadata(StyleChanged));

        public static readonly DependencyProperty UseAdvancedModeProperty =
            DependencyProperty.Register("UseAdvancedMode", typeof(bool), typeof(WindowFrame), new PropertyMetadata(false, StyleChanged));

        public static readonly DependencyProperty UseContextHelpProperty =
            DependencyProperty.Register("UseContextHelp", typeof(bool), typeof(WindowFrame), new PropertyMetadata(false, StyleChanged));

        public static readonly DependencyProperty IsContextHelpActiveProperty =
            DependencyProperty.Register("IsContextHelpActive", typeof(bool), typeof(WindowFrame), new PropertyMetadata(false, StyleChanged));

        #endregion

        #region Properties

        public bool ShowAdvancedMode
        {
            get { return (bool)GetValue(ShowAdvancedModeProperty); }
            set { SetValue(ShowAdvancedModeProperty, value); }
        }

        public bool UseAdvancedMode
        {
            get { return (bool)GetValue(UseAdvancedModeProperty); }
            set { SetValue(UseAdvancedModeProperty, value); }
        }

        public bool UseContextHelp
        {
            get { return (bool)GetValue(UseContextHelpProperty); }
            set { SetValue(UseContextHelpProperty, value); }
        }

        public bool IsContextHelpActive
        {
            get { return (bool)GetValue(IsContextHelpActiveProperty); }
            set { SetValue(IsContextHelpActiveProperty, value); }
        }

        #endregion

        #region IObbevikUIObject implementation

        /// <summary>
        /// While null, no advanced-mode value is loaded or saved.
        /// </summary>
        private string key;

        string IObbevikUIObject.Key
        {
            get { return key; }
            set
            {
                key = value;

                if (key != null)
                {
                    if (!ObbevikApplication.Current.GlobalProMode)
                    {
                        // If the loaded value differs, StyleChanged writes it straight back to the
                        // same entry.
                        ShowAdvancedMode = ObbevikApplication.Current.CurrentUserProfile.GetBool(GetType().ToString(), key + "_Pro", false);
                    }
                }
            }
        }

        #endregion

        #region Override





        /// <summary>
        /// Applied once at construction; global pro mode only ever turns advanced mode on here.
        /// </summary>
        private void UpdateGlobalAdvancedMode()
        {
            if (ObbevikApplication.Current.GlobalProMode == true)
            {
                ShowAdvancedMode = true;
            }
        }

        /// <summary>
        /// Read once at construction and used for both restoring and storing the placement.
        /// </summary>
        Profile profile = ObbevikApplication.Current.Profile;

        public WindowFrame()
        {
            InitializeComponent();
            Closed += new EventHandler(WindowFrame_Closed);
            this.MouseEnter += new MouseEventHandler(WindowFrame_MouseEnter);
            this.MouseLeave += new MouseEventHandler(WindowFrame_MouseLeave);
            UpdateGlobalAdvancedMode();
        }

        /// <summary>
        /// Mirrors the main window's help mode on entry, and clears it on leave, only while the
        /// main window is in help mode.
        /// </summary>
        private void WindowFrame_MouseEnter(object sender, MouseEventArgs e)
        {
            IObbevikMainWindow mainwindow = Application.Current.MainWindow as IObbevikMainWindow;
            if (mainwindow.IsContextHelpActive == true)
            {
                this.IsContextHelpActive = true;
            }
        }

        private void WindowFrame_MouseLeave(object sender, MouseEventArgs e)
        {
            IObbevikMainWindow mainwindow = Application.Current.MainWindow as IObbevikMainWindow;
            if (mainwindow.IsContextHelpActive == true)
            {
                this.IsContextHelpActive = false;
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            profile.RestoreWindow(this);
        }

        private void WindowFrame_Closed(object sender, EventArgs e)
        {
            profile.StoreWindow(this);
        }

        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((WindowFrame)d).UpdateStyle(e.Property.Name);
        }

        /// <summary>
        /// ForceCursor lets the help cursor override cursors set by child elements.
        /// ShowAdvancedMode outside global pro mode is saved directly. Any other change with a key
        /// set saves the value reported by the first AdvancedContainer among the descendants.
        /// </summary>
        private void UpdateStyle(string PropertyName)
        {
            if (PropertyName == "IsContextHelpActive")
            {
                if (PropertyName == "IsContextHelpActive")
                {
                    if (IsContextHelpActive)
                    {
                        this.Cursor = Cursors.Help;
                        this.ForceCursor = true;
                    }
                    else
                    {
                        this.Cursor = Cursors.Arrow;
                        this.ForceCursor = false;
                    }
                }

            }
            else if (PropertyName == "ShowAdvancedMode" && ObbevikApplication.Current.GlobalProMode == false)
            {
                if (key != null)
                {
                    ObbevikApplication.Current.CurrentUserProfile.Set(GetType().ToString(), key + "_Pro", ShowAdvancedMode);
                }
            }
            else if (key != null)
            {
                DependencyObject ControlDepObj = VisualTreeHelperEx.FindVisualChild(this, typeof(AdvancedContainer)) as AdvancedContainer;
                if (ControlDepObj != null)
                {
                    ObbevikApplication.Current.CurrentUserProfile.Set(GetType().ToString(), key + "_Pro", (ControlDepObj as AdvancedContainer).GetOldAdvancedMode());
                }
            }
        }

        /// <summary>
        /// Only the content type's own ObbevikSupportsContextHelpAttribute counts, since inherited ones
        /// are ignored. Content without the attribute leaves UseContextHelp unchanged.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Name == "Content")
            {
                Type ValueType = null;
                if (Content != null)
                {
                    ValueType = Content.GetType();
                    Object[] attribs = ValueType.GetCustomAttributes(typeof(ObbevikSupportsContextHelpAttribute), false);
                    if ((attribs != null) && (attribs.Length > 0))
                    {
                        ObbevikSupportsContextHelpAttribute attrib = (ObbevikSupportsContextHelpAttribute)attribs[0];
                        this.UseContextHelp = attrib.Does;
                    }

                }
            }
        }

        #endregion

        /// <summary>
        /// Being a tunnelling handler, it gets the click before the clicked control does, and
        /// Handled keeps the control from acting on it. Switching help mode off here also resets
        /// the cursor through UpdateStyle.
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsContextHelpActive == true)
            {
                TextBlock currentHelp = new TextBlock();
                currentHelp.DataContext = DataContext;
                // The help file is the .chm next to the application's assembly.
                currentHelp.Text = Path.Combine(Path.GetDirectoryName(Application.Current.GetType().Assembly.Location), "ZenLightEdition.chm");
                this.IsContextHelpActive = false;
                FrameworkElement felement = e.OriginalSource as FrameworkElement;
                FrameworkContentElement fcelement = e.OriginalSource as FrameworkContentElement;

                // The help target is the element hit, or a content element such as text, or else
                // the window, or else null.
                if (felement != null)
                {
                    ObbevikApplication.Current.ShowHelpFile(felement, currentHelp.Text);
                }
                else if (fcelement != null)
                {
                    ObbevikApplication.Current.ShowHelpFile(fcelement, currentHelp.Text);
                }
                else if (sender != null && sender is FrameworkElement)
                {
                    ObbevikApplication.Current.ShowHelpFile((FrameworkElement)sender, currentHelp.Text);
                }
                else
                {
                    ObbevikApplication.Current.ShowHelpFile(null, currentHelp.Text);
                }
                IObbevikMainWindow mainwindow = Application.Current.MainWindow as IObbevikMainWindow;
                // Ending help mode in the main window stops the next mouse entry from switching
                // this window back into it.
                mainwindow.IsContextHelpActive = false;
                e.Handled = true;
            }

        }
    }
}

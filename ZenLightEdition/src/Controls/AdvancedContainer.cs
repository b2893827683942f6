/*
 * Wraps a part of the interface whose advanced settings can be shown or hidden, and keeps that
 * choice in step with an application-wide advanced ("pro") mode. The constructor subscribes to the
 * global advanced-mode event, and each notification copies ObbevikApplication.Current.GlobalProMode
 * into GlobalAdvancedMode. When the global mode turns on, the local ShowAdvancedMode value is
 * saved and then forced to true; when it turns off, the saved value is put back. Most of its
 * properties inherit down the element tree, so child controls see the container's flags. Changes
 * made through the CLR wrappers raise PropertyChanged; every dependency property change also
 * raises DependencyPropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxbeRia.App;

namespace IxbeRia.Controls
{
    /// <summary>
    /// The AdvancedContainer controls which parts of the user interface should be available in 'advanced' mode.
    /// </summary>
    public class AdvancedContainer : ContentControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The global state is not read here, so a container created while pro mode is already on
        /// keeps GlobalAdvancedMode false until the next GlobalAdvancedMode event arrives.
        /// </summary>
        public AdvancedContainer()
        {
            ObbevikApplication.Current.eventHelper.GlobalAdvancedMode += eventHelper_GlobalAdvancedMode;
            Loaded += AdvancedContainer_Loaded;
            Unloaded += AdvancedContainer_Unloaded;
        }

        private void AdvancedContainer_Loaded(object sender, RoutedEventArgs e)
        {
            ObbevikApplication.Current.eventHelper.GlobalAdvancedMode -= eventHelper_GlobalAdvancedMode;
            ObbevikApplication.Current.eventHelper.GlobalAdvancedMode += eventHelper_GlobalAdvancedMode;
        }

        private void AdvancedContainer_Unloaded(object sender, RoutedEventArgs e)
        {
            ObbevikApplication.Current.eventHelper.GlobalAdvancedMode -= eventHelper_GlobalAdvancedMode;
        }

        /// <summary>
        /// Every flag except GlobalAdvancedMode uses Inherits, so a value set on the container
        /// flows to all its descendants unless one of them sets its own. All are registered as
        /// attached properties, so other elements can carry them too.
        /// </summary>
        public static readonly DependencyProperty ShowAdvancedModeProperty = DependencyProperty.RegisterAttached("ShowAdvancedMode", typeof(bool), typeof(AdvancedContainer), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty GlobalAdvancedModeProperty = DependencyProperty.RegisterAttached("GlobalAdvancedMode", typeof(bool), typeof(AdvancedContainer), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty UseAdvancedModeProperty = DependencyProperty.RegisterAttached("UseAdvancedMode", typeof(bool), typeof(AdvancedContainer), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty UseContextHelpProperty = DependencyProperty.RegisterAttached("UseContextHelp", typeof(bool), typeof(AdvancedContainer), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty EnabledCheckBoxVisibilityProperty = DependencyProperty.RegisterAttached("EnabledCheckBoxVisibility", typeof(Visibility), typeof(AdvancedContainer), new FrameworkPropertyMetadata(Visibility.Hidden, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty IsUsedProperty = DependencyProperty.RegisterAttached("IsUsed", typeof(bool), typeof(AdvancedContainer), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty TitleIconProperty = DependencyProperty.RegisterAttached("TitleIcon", typeof(object), typeof(AdvancedContainer), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Stays null until the global mode has been switched on at least once; after that it holds
        /// the ShowAdvancedMode value that was in effect just before the global mode forced it to
        /// true.
        /// </summary>
        private bool? m_bOldAdvancedMode = null;

        /// <summary>
        /// Updates the GlobalAdvancedMode from the GlobalProMode of ObbevikApplication
        /// </summary>
        private void UpdateGlobalAdvancedMode()
        {
            // Example: ShowAdvancedMode is false and the global mode turns on, so false is saved
            // and ShowAdvancedMode becomes true; when the global mode turns off, it goes back to
            // false. If an off event arrives before any on event, the saved value is null and
            // ShowAdvancedMode is left unchanged.
            GlobalAdvancedMode = ObbevikApplication.Current.GlobalProMode;
            if (GlobalAdvancedMode)
            {
                // Saved on every "on" notification, so a second "on" in a row saves the
                // already-forced true, and the later "off" restores true.
                m_bOldAdvancedMode = ShowAdvancedMode;
                ShowAdvancedMode = true;
            }
            else
            {
                if (m_bOldAdvancedMode != null)
                {
                    ShowAdvancedMode = m_bOldAdvancedMode == true;
                }
            }
        }

        private void eventHelper_GlobalAdvancedMode(object sender, RoutedEventArgs e)
        {
            UpdateGlobalAdvancedMode();
        }

        /// <summary>
        /// Sets/Gets the advanced mode flag
        /// </summary>
        public bool ShowAdvancedMode
        {
            get
            {
                return (bool)GetValue(ShowAdvancedModeProperty);
            }
            set
            {
                // PropertyChanged is raised only when the value is set through this wrapper, even
                // if the value is unchanged; changes that come through bindings or inheritance
                // skip the wrapper and are reported only by DependencyPropertyChanged.
                SetValue(ShowAdvancedModeProperty, value);
                OnPropertyChanged("ShowAdvancedMode", value);
            }
        }
        /// <summary>
        /// Sets/Gets the global advanced mode flag
        /// </summary>
        public bool GlobalAdvancedMode
        {
            get
            {
                return (bool)GetValue(GlobalAdvancedModeProperty);
            }
            set
            {
                SetValue(GlobalAdvancedModeProperty, value);
                OnPropertyChanged("GlobalAdvancedMode", value);
            }
        }
        /// <summary>
        /// Sets/Gets the UseAdvancedMode flag
        /// </summary>
        public bool UseAdvancedMode
        {
            get
            {
                return (bool)GetValue(UseAdvancedModeProperty);
            }
            set
            {
                SetValue(UseAdvancedModeProperty, value);
                OnPropertyChanged("UseAdvancedMode", value);
            }
        }
        /// <summary>
        /// Sets/Gets the UseContextHelp flag
        /// </summary>
        public bool UseContextHelp
        {
            get
            {
                return (bool)GetValue(UseContextHelpProperty);
            }
            set
            {
                SetValue(UseContextHelpProperty, value);
                OnPropertyChanged("UseContextHelp", value);
            }
        }
        /// <summary>
        /// Sets/Gets the EnabledCheckBoxVisibilityProperty flag
        /// </summary>
        public Visibility EnabledCheckBoxVisibility
        {
            get
            {
                return (Visibility)GetValue(EnabledCheckBoxVisibilityProperty);
            }
            set
            {
                SetValue(EnabledCheckBoxVisibilityProperty, value);
                OnPropertyChanged("EnabledCheckBoxVisibility", value);
            }
        }
        /// <summary>
        /// Sets/Gets the IsUsed flag
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return (bool)GetValue(IsUsedProperty);
            }
            set
            {
                SetValue(IsUsedProperty, value);
                OnPropertyChanged("IsUsed", value);
            }
        }
        /// <summary>
        /// Sets/Gets the TitleIcon flag
        /// </summary>
        public object TitleIcon
        {
            get
            {
                return GetValue(TitleIconProperty);
            }
            set
            {
                SetValue(TitleIconProperty, value);
                OnPropertyChanged("TitleIcon", value);
            }
        }
        /// <summary>
        /// returns the m_bOldAdvancedMode value. ShowAdvancedMode is set to true if ShowAdvancedMode
        /// is true because of GlobalProMode change. 
        /// </summary>
        /// <returns>the m_bOldAdvancedMode value</returns>
        public bool GetOldAdvancedMode()
        {
            // A null saved value, meaning the global mode has never been switched on, reads as
            // false.
            return m_bOldAdvancedMode == true;
        }

        /// <summary>
        /// Needed for the PropertyChanged notification
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Needed for the DependencyPropertyChanged notification
        /// </summary>        
        public event PropertyChangedEventHandler DependencyPropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event to notify all registered objects.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="value"></param>
        private void OnPropertyChanged(string s, object value)
        {
            // Only the property name reaches subscribers; the value argument is not passed on.
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(s));
        }

        /// <summary>
        /// Raises the DependencyPropertyChanged event to notify all registered objects.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Runs for every dependency property change on this control, including inherited
            // values and properties from base classes. A change made through a wrapper therefore
            // raises both PropertyChanged and DependencyPropertyChanged.
            base.OnPropertyChanged(e);
            if (DependencyPropertyChanged != null)
                this.DependencyPropertyChanged(this, new PropertyChangedEventArgs(e.Property.Name));
        }
    }
}

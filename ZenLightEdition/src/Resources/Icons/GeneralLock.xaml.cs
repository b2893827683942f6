/*
 * Lock icon control that exposes two bindable flags for its markup to read; the class itself runs
 * no code when they change.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralLock.xaml
    /// </summary>

    public partial class GeneralLock : UserControl
    {
        /// <summary>
        /// Defaults to true, so an unbound icon starts in the locked state; no change callback is
        /// registered, so setting it triggers nothing in this class.
        /// </summary>
        public static readonly DependencyProperty IsLockedProperty = DependencyProperty.Register("IsLocked", typeof(bool),
          typeof(GeneralLock), new UIPropertyMetadata(true));
        /// <summary>
        /// Defaults to false; like IsLocked it has no change callback and only stores the value for
        /// bindings and triggers.
        /// </summary>
        public static readonly DependencyProperty IsSystemWarningProperty = DependencyProperty.Register("IsSystemWarning", typeof(bool),
          typeof(GeneralLock), new UIPropertyMetadata(false));

        /// <summary>
        /// Initializes a new instance of the GeneralLock class.
        /// </summary>
        public GeneralLock()
        {
            this.InitializeComponent();
        }

        public bool IsLocked
        {
            get { return (bool)GetValue(IsLockedProperty); }
            set { SetValue(IsLockedProperty, value); }
        }
        public bool IsSystemWarning
        {
            get { return (bool)GetValue(IsSystemWarningProperty); }
            set { SetValue(IsSystemWarningProperty, value); }
        }
    }
}

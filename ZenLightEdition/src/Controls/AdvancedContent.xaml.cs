/*
 * Holds a single flag, UseAdvancedMode, as a dependency property that defaults to true and has no
 * change callback, so anything reacting to it must read it or bind to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public partial class AdvancedContent
    {
        #region DependencyProperties

        public static readonly DependencyProperty UseAdvancedModeProperty = DependencyProperty.Register("UseAdvancedMode", typeof(bool), typeof(AdvancedContent), new UIPropertyMetadata(true));

        #endregion

        #region Public Properties

        public bool UseAdvancedMode
        {
            get { return (bool)GetValue(UseAdvancedModeProperty); }
            set { SetValue(UseAdvancedModeProperty, value); }
        }

        #endregion

        #region Constructors

        public AdvancedContent()
        {
            InitializeComponent();
        }

        #endregion

    }
}

/*
 * A ContentControl carrying one flag, UseAdvancedMode, which defaults to true. No change callback
 * is registered, so changing the flag runs no code in this class and only affects whatever reads
 * the property.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Control, that shall be used as a main content for the modular content presenter in the base window
    /// and takes care, that every content will be displayed consistent with two main layouts: Basic mode or Advanced mode
    /// </summary>
    public partial class BasicContent : ContentControl
    {
        // Non-Styling
        #region Dependency Property and accessors

        public static readonly DependencyProperty UseAdvancedModeProperty = DependencyProperty.Register(
            "UseAdvancedMode",
			typeof(bool),
			typeof(BasicContent), new UIPropertyMetadata(true));

        /// <value>
        ///   <c>true</c> if advanced mode is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool UseAdvancedMode
        {
            get { return (bool)GetValue(UseAdvancedModeProperty); }
            set { SetValue(UseAdvancedModeProperty, value); }
        }

        #endregion

        public BasicContent()
        {
            InitializeComponent();
        }
    }

 
}

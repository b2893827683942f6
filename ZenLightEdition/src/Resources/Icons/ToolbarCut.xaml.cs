/*
 * Provides a UserControl icon that takes its drawing from a XAML resource, which
 * InitializeComponent loads.
 */
namespace IxbeRia.Resources.Icons {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// ToolbarCut
    /// </summary>
    public partial class ToolbarCut : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Becomes true once the markup has been loaded, which turns any later InitializeComponent
        /// call into a no-op.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// The constructor loads the markup, so every new instance is ready to display.
        /// </summary>
        public ToolbarCut() {
            InitializeComponent();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/toolbar/toolbarcut.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

/*
 * Provides a UserControl icon that takes its content from a XAML resource, which is loaded once
 * when the control is constructed.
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
    /// Online
    /// </summary>
    public partial class Online : System.Windows.Controls.UserControl {
        
        internal IxbeRia.Resources.Icons.Online thisControl;
        
        /// <summary>
        /// Turns later InitializeComponent calls into no-ops once the resource has been loaded into
        /// this control.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// Construction performs the markup load.
        /// </summary>
        public Online() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/action/online.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

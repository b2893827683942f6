/*
 * Provides a ContentControl icon that loads its drawing from a XAML resource when constructed.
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
    /// MiscellaneousForward
    /// </summary>
    public partial class MiscellaneousForward : System.Windows.Controls.ContentControl {
        
        /// <summary>
        /// Marks the markup as loaded so that repeated InitializeComponent calls leave the control
        /// unchanged.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// Construction performs the one markup load this control needs.
        /// </summary>
        public MiscellaneousForward() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneousforward.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

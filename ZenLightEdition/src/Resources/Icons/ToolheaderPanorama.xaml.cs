/*
 * Defines a UserControl icon whose visual content is loaded from its XAML resource the first time
 * InitializeComponent runs.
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
    /// ToolheaderPanorama
    /// </summary>
    public partial class ToolheaderPanorama : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Set on the first InitializeComponent call so that later calls return early instead of
        /// loading the resource twice.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// Loads the markup at once, so the icon is complete as soon as it is created.
        /// </summary>
        public ToolheaderPanorama() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/toolheader/toolheaderpanorama.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

/*
 * Provides a Viewbox icon that loads its scalable content from a XAML resource when it is
 * constructed.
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
    /// LiveMarker
    /// </summary>
    public partial class LiveMarker : System.Windows.Controls.Viewbox {
        
        /// <summary>
        /// Guards InitializeComponent so that the resource is loaded into this Viewbox only once,
        /// however often the method is called.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// Construction loads the markup immediately.
        /// </summary>
        public LiveMarker() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/todo/livemarker.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

/*
 * Provides a UserControl icon loaded from a XAML resource whose path is written as two joined
 * string literals that form one relative URI.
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
    /// Experiment_Stop_Background
    /// </summary>
    public partial class Experiment_Stop_Background : System.Windows.Controls.UserControl {
        
        internal IxbeRia.Resources.Icons.Experiment_Stop_Background thisControl;
        
        /// <summary>
        /// Set on the first InitializeComponent call so that the resource is applied only once.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// The constructor loads the markup right away.
        /// </summary>
        public Experiment_Stop_Background() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/experiment%20representation/experiment_stop_b" +
                    "ackground.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

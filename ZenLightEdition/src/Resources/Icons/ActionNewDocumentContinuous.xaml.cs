/*
 * Provides a UserControl icon whose drawing is loaded from a XAML resource the first time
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
    /// ActionNewDocumentContinuous
    /// </summary>
    public partial class ActionNewDocumentContinuous : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Becomes true after the first load, so calling InitializeComponent again does not reapply
        /// the resource.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// The constructor loads the markup, so every instance is ready at once.
        /// </summary>
        public ActionNewDocumentContinuous() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/action/actionnewdocumentcontinuous.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

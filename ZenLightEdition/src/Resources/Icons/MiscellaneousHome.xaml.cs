/*
 * Provides a ContentControl icon whose content comes from its XAML resource, which is loaded once
 * during construction.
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
    /// MiscellaneousHome
    /// </summary>
    public partial class MiscellaneousHome : System.Windows.Controls.ContentControl {
        
        internal IxbeRia.Resources.Icons.MiscellaneousHome thisControl;
        
        /// <summary>
        /// Prevents InitializeComponent from applying the resource to this control more than once,
        /// because it is set before LoadComponent runs.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// The constructor loads the markup, so the icon is usable immediately after creation.
        /// </summary>
        public MiscellaneousHome() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneoushome.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

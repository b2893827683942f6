/*
 * Provides a ContentControl icon whose visual content is taken from a XAML resource loaded on
 * construction.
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
    /// GeneralSystemQuestion
    /// </summary>
    public partial class GeneralSystemQuestion : System.Windows.Controls.ContentControl {
        
        /// <summary>
        /// Keeps InitializeComponent from loading the resource a second time once the content has
        /// been applied.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// Creating the control loads its markup immediately.
        /// </summary>
        public GeneralSystemQuestion() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/general/generalsystemquestion.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

/*
 * Provides a ContentControl icon filled from its XAML resource, which InitializeComponent loads
 * once during construction.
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
    /// ImageViews2DView
    /// </summary>
    public partial class ImageViews2DView : System.Windows.Controls.ContentControl {
        
        internal IxbeRia.Resources.Icons.ImageViews2DView thisControl;
        
        /// <summary>
        /// Set before LoadComponent runs, so any further InitializeComponent call returns early
        /// instead of reloading the resource.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// The constructor loads the markup, so the icon displays as soon as it is created.
        /// </summary>
        public ImageViews2DView() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/imageviews/imageviews2dview.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

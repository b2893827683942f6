/*
 * Provides a ContentControl icon that fills itself from a XAML resource the first time
 * InitializeComponent is called.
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
    /// OpenImagesReport
    /// </summary>
    public partial class OpenImagesReport : System.Windows.Controls.ContentControl {
        
        /// <summary>
        /// Becomes true after the first load, which makes later InitializeComponent calls return
        /// without doing anything.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// Each new instance loads its markup right away.
        /// </summary>
        public OpenImagesReport() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/openimages/openimagesreport.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

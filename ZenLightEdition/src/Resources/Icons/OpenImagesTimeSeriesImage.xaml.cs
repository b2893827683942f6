/*
 * Provides a UserControl icon whose content is read from its XAML resource by InitializeComponent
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
    /// OpenImagesTimeSeriesImage
    /// </summary>
    public partial class OpenImagesTimeSeriesImage : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Records that the markup has been applied, so a repeated InitializeComponent call does
        /// not load the resource again.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// The constructor triggers the single markup load for this icon.
        /// </summary>
        public OpenImagesTimeSeriesImage() {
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
            System.Uri resourceLocater = new System.Uri("/ZenLightEdition;component/zicons/openimages/openimagestimeseriesimage.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
    }
}

/*
 * Code-behind for a XAML icon control that carries a ClippingPlanePresentationMode value as a
 * dependency property, so the mode can be bound or styled from markup.
 */
using System.Windows;
using Media = System.Windows.Media;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousClippingPlanePresentationMode.xaml
    /// </summary>
    public partial class MiscellaneousClippingPlanePresentationMode
    {
        public MiscellaneousClippingPlanePresentationMode()
        {
            InitializeComponent();
        }        

        /// <summary>
        /// Registered without a change callback, so the value starts as Standard and nothing in
        /// this class reacts when it changes.
        /// </summary>
        public static readonly DependencyProperty ClippingPlanePresentationModeProperty = DependencyProperty.Register(
            "ClippingPlanePresentationMode", typeof (ClippingPlanePresentationMode), typeof (MiscellaneousClippingPlanePresentationMode), 
                new UIPropertyMetadata(ClippingPlanePresentationMode.Standard));

        public ClippingPlanePresentationMode ClippingPlanePresentationMode
        {
            get { return (ClippingPlanePresentationMode)GetValue(ClippingPlanePresentationModeProperty); }
            set { SetValue(ClippingPlanePresentationModeProperty, value); }
        }        
    }
}

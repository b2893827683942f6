/*
 * Icon content control that exposes a highlight flag, usable both as its own property and as an
 * inheritable attached property on any element.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources
{
    /// <summary>
    /// Interaction logic for IconControl.xaml
    /// </summary>
    public partial class IconControl : ContentControl
    {
        public IconControl()
        {
            InitializeComponent();
        }


        #region IsHighlight

        /// <summary>
        /// Registered as attached with Inherits, so a value set on a container flows down to every
        /// descendant that doesn't set its own; the default is false.
        /// </summary>
        public static readonly DependencyProperty IsHighlightProperty =
            DependencyProperty.RegisterAttached("IsHighlight", typeof(bool), typeof(IconControl),
                                                new FrameworkPropertyMetadata(false,
                                                    FrameworkPropertyMetadataOptions.Inherits));

        public bool IsHighlight
        {
            get { return (bool)GetValue(IsHighlightProperty); }
            set { SetValue(IsHighlightProperty, value); }
        }

        /// <summary>
        /// The static Set and Get pair lets markup put the flag on any UIElement, not only on an
        /// IconControl.
        /// </summary>
        public static void SetIsHighlight(UIElement element, bool value)
        {
            element.SetValue(IsHighlightProperty, value);
        }

        public static bool GetIsHighlight(UIElement element)
        {
            return (bool)element.GetValue(IsHighlightProperty);
        }

        #endregion IsHighlight
    }
}

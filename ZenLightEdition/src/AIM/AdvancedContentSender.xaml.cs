/*
 * Copies the advanced-mode flag of the nearest enclosing AdvancedContainer into
 * AdvancedContentSource, as 1 or 0, so bindings can pick content by an integer. The flag is read
 * when the control loads and again whenever its Visibility changes. With no AdvancedContainer
 * above the control, the property keeps its default of 0 or its last value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaktionslogik für AdvancedContentSender.xaml
    /// </summary>
    public partial class AdvancedContentSender : UserControl
    {
        #region Dependency Property
        public static readonly DependencyProperty AdvancedContentSourceProperty =
        DependencyProperty.Register("AdvancedContentSource", typeof(int),
            typeof(AdvancedContentSender), new UIPropertyMetadata(0));
        public int AdvancedContentSource
        {
            get { return (int)GetValue(AdvancedContentSourceProperty); }
            set { SetValue(AdvancedContentSourceProperty, value); }
        }
        #endregion Dependency Property

        public AdvancedContentSender()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Search the visual tree upwards for a certain type
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DependencyObject FindParent(DependencyObject reference, Type type)
        {
            // Tries the visual parent first and falls back to the logical parent, so the climb
            // continues where the visual chain ends.
            DependencyObject parent = VisualTreeHelper.GetParent(reference);
            if (parent == null)
                parent = LogicalTreeHelper.GetParent(reference);
            if (parent == null)
                return null;

            // Matches the exact type or any subclass; the recursion returns null once no parent is
            // left.
            if (parent.GetType().Equals(type) || parent.GetType().IsSubclassOf(type))
                return parent;
            
            return FindParent(parent, type);
        }
        
        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            AdvancedContainer c = FindParent(this, typeof(AdvancedContainer)) as AdvancedContainer;
            if (c != null)
            {
                // Any value other than true, including null, gives 0.
                AdvancedContentSource = c.ShowAdvancedMode == true ? 1 : 0;
            }
        }
        
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Visibility changes trigger a re-read, so the value is current when the control is
            // shown again.
            if (e.Property.Name == "Visibility")
            {
                AdvancedContainer c = FindParent(this, typeof(AdvancedContainer)) as AdvancedContainer;
                if (c != null)
                {
                    AdvancedContentSource = c.ShowAdvancedMode == true ? 1 : 0;
                }
            }
        }
    }
}

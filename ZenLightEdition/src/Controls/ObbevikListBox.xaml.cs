/*
 * ListBox that, when ScrollSelectedItemIntoView is true, scrolls the selected item into view after
 * each selection change. The property's change callback passes the property name to UpdateStyle,
 * which does nothing. Toggling the property therefore scrolls nothing by itself; only the next
 * selection change does.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikListBox.xaml
    /// </summary>
    public partial class ObbevikListBox : ListBox
    {
        #region default dependency properties

        /// <summary>
        /// The ScrollSelectedItemIntoView dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollSelectedItemIntoViewProperty =
            DependencyProperty.Register(
                "ScrollSelectedItemIntoView",
                typeof(Boolean),
                typeof(ObbevikListBox),
                new UIPropertyMetadata(false, StyleChanged));

        #endregion default dependency properties

        #region default dependency property management code

        /// <summary>
        /// Gets or sets the ScrollSelectedItemIntoView property.
        /// </summary>
        public bool ScrollSelectedItemIntoView
        {
            get { return (bool)GetValue(ScrollSelectedItemIntoViewProperty); }
            set { SetValue(ScrollSelectedItemIntoViewProperty, value); }
        }

        #endregion default dependency property management code


        #region default event form handlers

        /// <summary>
        /// Gets called when a dependency property of this list box instance changes.
        /// </summary>
        private static void StyleChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Access the instance that fired the event, note well how ugly 
            // and cumbersome this code looks.  This is why all dependency 
            // properties need to be encapsulated behind a real property.
            ((ObbevikListBox)(d)).UpdateStyle(e.Property.Name);
        }

        /// <summary>
        /// This method updates the style information of this control.  
        /// This way the layout decisions stay encapsulated as part of the control.
        /// </summary>
        /// <param name="Name">
        /// Property that we're updating the style for.
        /// </param>
        private void UpdateStyle(string Name)
        {
        }

        #endregion default event handlers

        public ObbevikListBox()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// The base call raises SelectionChanged to listeners before the scroll happens.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (ScrollSelectedItemIntoView)
            {
                // With several items selected, SelectedItem is the first one selected, so that is
                // the item brought into view.
                this.ScrollIntoView(this.SelectedItem);
            } 
        }
    }
}

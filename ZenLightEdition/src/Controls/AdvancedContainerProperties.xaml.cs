/*
 * Content control holding two usage flags, IsUsed and BindableIsUsed. Whenever BindableIsUsed
 * changes, OnPropertyChanged copies it into IsUsed, so binding the second drives the first in one
 * direction only; setting IsUsed directly never updates BindableIsUsed.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for AdvancedContainerProperties.xaml
    /// </summary>
    public partial class AdvancedContainerProperties : ContentControl
    {

        /// <summary>
        /// Both flags default to false, because the metadata supplies only a change callback and no
        /// default value.
        /// </summary>
        public static readonly DependencyProperty IsUsedProperty =
            DependencyProperty.Register("IsUsed", typeof(bool), typeof(AdvancedContainerProperties),
                                        new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        public static readonly DependencyProperty BindableIsUsedProperty =
            DependencyProperty.Register("BindableIsUsed", typeof(bool), typeof(AdvancedContainerProperties),
                                        new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        public bool IsUsed
        {
            get { return (bool)GetValue(IsUsedProperty); }
            set { SetValue(IsUsedProperty, value); }
        }

        public bool BindableIsUsed
        {
            get { return (bool)GetValue(BindableIsUsedProperty); }
            set { SetValue(BindableIsUsedProperty, value); }
        }

        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The base call runs first, so normal property change handling happens before the
            // copy.
            base.OnPropertyChanged(e);
            // The property is matched by its registered name, and the inequality test skips the
            // write when IsUsed already agrees; for example, BindableIsUsed turning true while
            // IsUsed is false sets IsUsed to true.
            if (e.Property.Name == "BindableIsUsed" && BindableIsUsed != IsUsed)
                IsUsed = BindableIsUsed;
        }

        public AdvancedContainerProperties()
        {
            InitializeComponent();
        }
    }
}

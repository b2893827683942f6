/*
 * Separator control based on ContentControl that exposes one integer property for its markup to
 * read; the class has no other logic.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for SeparatorLine.xaml
    /// </summary>

    public partial class SeparatorLine : ContentControl
    {
        /// <summary>
        /// Defaults to 1 and has no change callback; the class only stores the value, and the range
        /// of accepted values is not checked here.
        /// </summary>
        public static readonly DependencyProperty LineModeProperty = DependencyProperty.Register("LineMode", typeof(int),
                                                          typeof(SeparatorLine), new UIPropertyMetadata(1));

        public SeparatorLine()
        {
            this.InitializeComponent();
        }

        public int LineMode
        {
            get { return (int)GetValue(LineModeProperty); }
            set { SetValue(LineModeProperty, value); }
        }
    }
}

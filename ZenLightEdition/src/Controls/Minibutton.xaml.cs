/*
 * Toggle button that carries a text Symbol and an IsLightBackground flag as dependency properties;
 * beyond registering them it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for Minibutton.xaml
    /// </summary>
    public partial class Minibutton : ToggleButton
    {
        /// <summary>
        /// The field name differs in case from the registered name Symbol; bindings and styles use
        /// the registered name, while code must refer to symbolProperty.
        /// </summary>
        public static readonly DependencyProperty symbolProperty =
            DependencyProperty.Register("Symbol", typeof(string), typeof(Minibutton), new PropertyMetadata(""));

        public bool IsLightBackground
        {
            get { return (bool)GetValue(IsLightBackgroundProperty); }
            set { SetValue(IsLightBackgroundProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so the flag reads true on any button that never sets it.
        /// </summary>
        public static readonly DependencyProperty IsLightBackgroundProperty =
            DependencyProperty.Register("IsLightBackground", typeof(bool), typeof(Minibutton),
              new UIPropertyMetadata(true));

        public string Symbol
        {
            get { return (string)GetValue(symbolProperty); }
            set { SetValue(symbolProperty, value); }
        }

        public Minibutton()
        {
            InitializeComponent();
        }
    }
}

/*
 * Button that adds two dependency properties: Icon, a FrameworkElement defaulting to null, and
 * IsHighlight, defaulting to false. The class only stores them; no code here reacts when they
 * change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikToolBarButton.xaml
    /// </summary>
    public partial class ObbevikToolBarButton : Button
    {
        public ObbevikToolBarButton()
        {
            InitializeComponent();
        }

        #region default dependency properties

        /// <summary>
        /// The Icon dependency property.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.RegisterAttached(
            "Icon",
            typeof(FrameworkElement),
            typeof(ObbevikToolBarButton),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The IsHighlight dependency property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightProperty = DependencyProperty.Register(
            "IsHighlight",
            typeof(bool),
            typeof(ObbevikToolBarButton),
                        new PropertyMetadata(false));

        #endregion default dependency properties

        #region default dependency property management code

        /// <summary>
        /// Gets or sets the Icon property.
        /// </summary>
        public FrameworkElement Icon
        {
            // IconProperty is registered with RegisterAttached, but this wrapper reads and writes
            // it on this button like an ordinary dependency property.
            get { return (FrameworkElement)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }


        /// <summary>
        /// Gets or sets the IsHighlight property.
        /// </summary>
        public bool IsHighlight
        {
            // IsHighlight has no change callback, so setting it only stores the value for whatever
            // binds to it.
            get { return (bool)GetValue(IsHighlightProperty); }
            set { SetValue(IsHighlightProperty, value); }
        }

        #endregion default dependency property management code  
    }
}

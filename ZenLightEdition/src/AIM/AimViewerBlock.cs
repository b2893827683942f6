/*
 * Holds four bindable settings for a viewer block: a caption text, a source name, a column index
 * and an advanced-content flag. None of the properties has a change callback, so the class only
 * stores values, and anything that reacts to them has to bind to them.
 */
namespace IxbeRia.AIM
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class AimViewerBlock : UserControl
    {
        /// <summary>
        /// Defaults to an empty string rather than null, so bindings to it start with text to show.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(AimViewerBlock),
            new PropertyMetadata(""));
        /// <summary>
        /// String source name, empty by default; the class itself never reads it.
        /// </summary>
        public static readonly DependencyProperty ViewSourceProperty =
            DependencyProperty.Register(
            "ViewSource",
            typeof(string),
            typeof(AimViewerBlock),
            new PropertyMetadata(""));
        /// <summary>
        /// Integer column index, 0 by default, stored with no range check.
        /// </summary>
        public static readonly DependencyProperty DefaultColumnProperty =
            DependencyProperty.Register(
            "DefaultColumn",
            typeof(int),
            typeof(AimViewerBlock),
            new PropertyMetadata(0));
        /// <summary>
        /// Flag that is false by default; setting it has no effect inside this class.
        /// </summary>
        public static readonly DependencyProperty AdvancedContentProperty =
            DependencyProperty.Register(
            "AdvancedContent",
            typeof(bool),
            typeof(AimViewerBlock),
            new PropertyMetadata(false));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string ViewSource
        {
            get { return (string)GetValue(ViewSourceProperty); }
            set { SetValue(ViewSourceProperty, value); }
        }

        public int DefaultColumn
        {
            get { return (int)GetValue(DefaultColumnProperty); }
            set { SetValue(DefaultColumnProperty, value); }
        }

        public bool AdvancedContent
        {
            get { return (bool)GetValue(AdvancedContentProperty); }
            set { SetValue(AdvancedContentProperty, value); }
        }

        public AimViewerBlock()
        {
            InitializeComponent();
        }
    }
}

/*
 * A titled panel: a header row with the HeaderIconSource image and the Header, above the content.
 * The template is built in code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Builds one control template in code and gives it to every instance from the constructor. The
    /// template is a DockPanel whose top row holds a 16 by 16 image bound to HeaderIconSource
    /// beside the Header, and whose remaining space holds the Content.
    /// </summary>
    public class ObbevikControlPanel : HeaderedContentControl
    {
        public static readonly DependencyProperty HeaderIconSourceProperty =
            DependencyProperty.Register("HeaderIconSource", typeof(ImageSource), typeof(ObbevikControlPanel));

        /// <summary>
        /// The field is static, so all panels share one template. Static fields are set up in the
        /// order they are written, so HeaderIconSourceProperty already exists when the template
        /// binds to it.
        /// </summary>
        private static readonly ControlTemplate controlPanelTemplate = CreateTemplate();

        public ObbevikControlPanel()
        {
            Template = controlPanelTemplate;
        }

        public ImageSource HeaderIconSource
        {
            get { return (ImageSource)GetValue(HeaderIconSourceProperty); }
            set { SetValue(HeaderIconSourceProperty, value); }
        }

        private static ControlTemplate CreateTemplate()
        {
            FrameworkElementFactory icon = new FrameworkElementFactory(typeof(Image));
            icon.SetValue(Image.SourceProperty, new TemplateBindingExtension(HeaderIconSourceProperty));
            icon.SetValue(FrameworkElement.WidthProperty, 16.0);
            icon.SetValue(FrameworkElement.HeightProperty, 16.0);

            FrameworkElementFactory header = new FrameworkElementFactory(typeof(ContentPresenter));
            // With ContentSource set to "Header", this presenter shows Header and HeaderTemplate
            // rather than Content.
            header.SetValue(ContentPresenter.ContentSourceProperty, "Header");

            FrameworkElementFactory headerRow = new FrameworkElementFactory(typeof(StackPanel));
            headerRow.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            headerRow.SetValue(DockPanel.DockProperty, Dock.Top);
            headerRow.AppendChild(icon);
            headerRow.AppendChild(header);

            FrameworkElementFactory root = new FrameworkElementFactory(typeof(DockPanel));
            root.AppendChild(headerRow);
            // This presenter is added last and has no Dock value, so the DockPanel's last-child
            // fill gives it all the space below the header row. With no ContentSource set, it
            // shows Content.
            root.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            ControlTemplate template = new ControlTemplate(typeof(ObbevikControlPanel));
            template.VisualTree = root;
            return template;
        }
    }
}

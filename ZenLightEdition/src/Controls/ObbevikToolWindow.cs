/*
 * A collapsible tool window, one of the children of an ObbevikToolGroup. Its header holds a
 * caption button showing Header, which collapses or expands the content, and a float button,
 * which moves the content into a ToolWindowFrame of its own and, when pressed again, docks it
 * back. Closing that frame docks the content as well. Every change of the shown height raises
 * ToolWindowSizeChanged, so the ObbevikToolArea can collapse other windows to make room.
 * SavePosition and LoadPosition keep the collapsed state and, for a floating window, the frame
 * position in the user profile, in a section named after the type and Header of the window. The
 * template is built in code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using IxbeRia.App;
using IxbeRia.Controls.Windows;

namespace IxbeRia.Controls
{
    public class ObbevikToolWindow : HeaderedContentControl
    {
        private static readonly ControlTemplate toolWindowTemplate = CreateTemplate();

        private bool isCollapsed;

        private FrameworkElement header;
        private Button floatButton;
        private ContentPresenter contentHost;

        /// <summary>
        /// While floating: the frame and the presenter inside it that holds the content; both are
        /// null while the window is docked.
        /// </summary>
        private ToolWindowFrame frame;
        private ContentPresenter floatPresenter;

        /// <summary>
        /// The scale given to the content while it floats, so it keeps the zoom of the tool area.
        /// </summary>
        private ScaleTransform floatTransform;

        public event EventHandler ToolWindowSizeChanged;

        public ObbevikToolWindow()
        {
            Template = toolWindowTemplate;
        }

        /// <summary>
        /// Environment.TickCount64 at the last keyboard focus or mouse press inside the window; 0
        /// if there was none.
        /// </summary>
        public long LastFocusTime { get; private set; }

        /// <summary>
        /// Set by the tool area when it collapses the window to make room; expanding the window
        /// clears it.
        /// </summary>
        public bool ClosedByToolArea { get; set; }

        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                if (isCollapsed == value)
                {
                    return;
                }

                isCollapsed = value;
                if (!value)
                {
                    ClosedByToolArea = false;
                }

                UpdateParts();
                OnToolWindowSizeChanged();
            }
        }

        /// <summary>
        /// True when the keyboard focus is in the window or in its floating frame.
        /// </summary>
        public bool IsSelected()
        {
            return IsKeyboardFocusWithin || (frame != null && frame.IsKeyboardFocusWithin);
        }

        /// <summary>
        /// The height shown in the tool area now: the header alone while collapsed or floating,
        /// otherwise the header and the height the content asks for.
        /// </summary>
        public double MeasureCurrentHeight()
        {
            if (isCollapsed || frame != null)
            {
                return HeaderHeight();
            }

            return MeasureFullHeight();
        }

        /// <summary>
        /// The height the window would take in the tool area when expanded.
        /// </summary>
        public double MeasureFullHeight()
        {
            double contentHeight = 0;
            UIElement content = Content as UIElement;
            if (content != null)
            {
                // Measured directly, because the host gives no size while it is collapsed.
                content.Measure(new Size(ActualWidth > 0 ? ActualWidth : double.PositiveInfinity, double.PositiveInfinity));
                contentHeight = content.DesiredSize.Height;
            }

            return HeaderHeight() + contentHeight;
        }

        public void SetLayoutTransformForFloat(ScaleTransform t)
        {
            floatTransform = t;
            if (floatPresenter != null)
            {
                floatPresenter.LayoutTransform = floatTransform ?? Transform.Identity;
            }
        }

        /// <summary>
        /// Handler of the get-back action: docks a floating window.
        /// </summary>
        public void OnGetBackClicked(object sender, RoutedEventArgs e)
        {
            Dock();
        }

        /// <summary>
        /// Puts the content back from the floating frame and closes the frame; does nothing while
        /// the window is docked.
        /// </summary>
        public void Dock()
        {
            if (frame == null)
            {
                return;
            }

            TakeContentBack().Close();
        }

        /// <summary>
        /// Docks the window before its group changes column; the content stays.
        /// </summary>
        public void SetContentToZero()
        {
            Dock();
        }

        public void SavePosition()
        {
            Profile profile = ObbevikApplication.Current.CurrentUserProfile;
            if (profile == null)
            {
                return;
            }

            profile.Set(ProfileSection, "Collapsed", isCollapsed);
            profile.Set(ProfileSection, "Floating", frame != null);
            if (frame != null)
            {
                profile.Set(ProfileSection, "Left", frame.Left);
                profile.Set(ProfileSection, "Top", frame.Top);
            }
        }

        /// <summary>
        /// Restores what SavePosition stored; a window saved as floating floats again at the saved
        /// place. Missing entries keep the current state.
        /// </summary>
        public void LoadPosition()
        {
            Profile profile = ObbevikApplication.Current.CurrentUserProfile;
            if (profile == null)
            {
                return;
            }

            IsCollapsed = profile.GetBool(ProfileSection, "Collapsed", isCollapsed);
            if (profile.GetBool(ProfileSection, "Floating", false))
            {
                Float();
                frame.Left = profile.GetDouble(ProfileSection, "Left", frame.Left);
                frame.Top = profile.GetDouble(ProfileSection, "Top", frame.Top);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            header = GetTemplateChild("PART_Header") as FrameworkElement;
            contentHost = GetTemplateChild("PART_Content") as ContentPresenter;
            floatButton = GetTemplateChild("PART_Float") as Button;
            Button captionButton = GetTemplateChild("PART_Caption") as Button;

            if (captionButton != null)
            {
                captionButton.Click += OnCaptionClicked;
            }

            if (floatButton != null)
            {
                floatButton.Click += OnFloatClicked;
            }

            UpdateParts();
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if ((bool)e.NewValue)
            {
                LastFocusTime = Environment.TickCount64;
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            LastFocusTime = Environment.TickCount64;
        }

        private string ProfileSection
        {
            get { return GetType().ToString() + "." + Header; }
        }

        private double HeaderHeight()
        {
            return header == null ? 0 : header.ActualHeight;
        }

        private void OnCaptionClicked(object sender, RoutedEventArgs e)
        {
            IsCollapsed = !IsCollapsed;
        }

        private void OnFloatClicked(object sender, RoutedEventArgs e)
        {
            if (frame == null)
            {
                Float();
            }
            else
            {
                OnGetBackClicked(sender, e);
            }
        }

        /// <summary>
        /// Moves the content into a new ToolWindowFrame owned by the window that holds this one.
        /// </summary>
        private void Float()
        {
            if (frame != null)
            {
                return;
            }

            object content = Content;
            // Cleared first, so that the content is free to get its new parent.
            Content = null;

            floatPresenter = new ContentPresenter();
            floatPresenter.Content = content;
            floatPresenter.LayoutTransform = floatTransform ?? Transform.Identity;

            frame = new ToolWindowFrame();
            frame.Title = Header as string;
            frame.SizeToContent = SizeToContent.WidthAndHeight;
            frame.Owner = Window.GetWindow(this);
            frame.DataContext = DataContext;
            frame.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            frame.Content = floatPresenter;
            frame.Closed += OnFrameClosed;
            frame.Show();

            UpdateParts();
            OnToolWindowSizeChanged();
        }

        /// <summary>
        /// The user closed the frame: the content comes back. A frame closed by Dock is no longer
        /// the current one and is ignored.
        /// </summary>
        private void OnFrameClosed(object sender, EventArgs e)
        {
            if (sender == frame)
            {
                TakeContentBack();
            }
        }

        /// <summary>
        /// Moves the content from the frame back into this window and returns the frame, which
        /// the caller closes if it is still open.
        /// </summary>
        private ToolWindowFrame TakeContentBack()
        {
            ToolWindowFrame oldFrame = frame;
            object content = floatPresenter.Content;
            frame = null;
            floatPresenter.Content = null;
            floatPresenter = null;
            Content = content;

            UpdateParts();
            OnToolWindowSizeChanged();
            return oldFrame;
        }

        private void UpdateParts()
        {
            if (contentHost != null)
            {
                contentHost.Visibility = isCollapsed ? Visibility.Collapsed : Visibility.Visible;
            }

            if (floatButton != null)
            {
                // An arrow out of the window to float it, an arrow back into it to dock it.
                floatButton.Content = frame == null ? "\u2197" : "\u2199";
            }
        }

        private void OnToolWindowSizeChanged()
        {
            if (ToolWindowSizeChanged != null)
            {
                ToolWindowSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A header row (float button on the right, caption button filling the rest) above the
        /// content.
        /// </summary>
        private static ControlTemplate CreateTemplate()
        {
            FrameworkElementFactory floatButton = new FrameworkElementFactory(typeof(Button), "PART_Float");
            floatButton.SetValue(DockPanel.DockProperty, System.Windows.Controls.Dock.Right);
            floatButton.SetValue(FrameworkElement.WidthProperty, 20.0);

            FrameworkElementFactory caption = new FrameworkElementFactory(typeof(Button), "PART_Caption");
            caption.SetValue(ContentControl.ContentProperty, new TemplateBindingExtension(HeaderProperty));
            caption.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Left);

            FrameworkElementFactory header = new FrameworkElementFactory(typeof(DockPanel), "PART_Header");
            header.SetValue(DockPanel.DockProperty, System.Windows.Controls.Dock.Top);
            header.AppendChild(floatButton);
            header.AppendChild(caption);

            FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter), "PART_Content");

            FrameworkElementFactory root = new FrameworkElementFactory(typeof(DockPanel));
            root.AppendChild(header);
            root.AppendChild(content);

            ControlTemplate template = new ControlTemplate(typeof(ObbevikToolWindow));
            template.VisualTree = root;
            return template;
        }
    }
}

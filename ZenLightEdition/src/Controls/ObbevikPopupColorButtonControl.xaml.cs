/*
 * A ComboBox restyled as a button with a popup: the applied template shows a Button bound to
 * Command and CommandParameter, and a Popup bound to IsDropDownOpen that presents
 * AdditionalContent. Each time the drop-down opens, OnDropDownOpened runs Command if it can
 * execute. If SetPlacementRelativeTo has stored a target, it then moves and widens the named popup
 * relative to that element. The other dependency properties only feed bindings in the XAML.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikPopupColorButtonControl.xaml
    /// </summary>
    public partial class ObbevikPopupColorButtonControl : ComboBox
    {
        /// <summary>
        /// Target and offsets stored by SetPlacementRelativeTo; while PopuprelativeTo is null, the
        /// template's Bottom placement with VerticalOffset 1 is used unchanged.
        /// </summary>
        private UIElement PopuprelativeTo;
        private double PopupHorizontalOffset;
        private double PopupVerticalOffset;

        /// <summary>
        /// IconBoxProperty
        /// </summary>
        public static readonly DependencyProperty IconBoxProperty = DependencyProperty.Register("IconBox", typeof(object), typeof(ObbevikPopupColorButtonControl));
        /// <summary>
        /// Presented by the ComboBoxPopupColorButtonTemplate resource, and this control's own
        /// Visibility is bound to it in the XAML.
        /// </summary>
        public object IconBox
        {
            get
            {
                return GetValue(IconBoxProperty);
            }
            set
            {
                SetValue(IconBoxProperty, value);
            }
        }

        /// <summary>
        /// Structure for Item placement
        /// </summary>
        public static readonly DependencyProperty AdditionalContentPlacementProperty = DependencyProperty.Register("AdditionalContentPlacement", typeof(Dock), typeof(ObbevikPopupColorButtonControl), new PropertyMetadata(Dock.Right));
        public Dock AdditionalContentPlacement
        {
            get
            {
                return (Dock)GetValue(AdditionalContentPlacementProperty);
            }
            set
            {
                SetValue(AdditionalContentPlacementProperty, value);
            }
        }

        /// <summary>
        /// selected border brush
        /// </summary>
        public static readonly DependencyProperty ToggleButtonHighlightBorderBrushProperty = DependencyProperty.Register("ToggleButtonHighlightBorderBrush", typeof(System.Windows.Media.Brush),
            typeof(ObbevikPopupColorButtonControl), new UIPropertyMetadata(System.Windows.Media.Brushes.Orange));
        public System.Windows.Media.Brush ToggleButtonHighlightBorderBrush
        {
            get
            {
                return (System.Windows.Media.Brush)GetValue(ToggleButtonHighlightBorderBrushProperty);
            }
            set
            {
                SetValue(ToggleButtonHighlightBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Additional Image
        /// </summary>
        public static readonly DependencyProperty PopupColorButtonImageSourceProperty = DependencyProperty.Register("PopupColorButtonImageSource", typeof(System.Windows.Media.ImageSource),
            typeof(ObbevikPopupColorButtonControl));
        public System.Windows.Media.ImageSource PopupColorButtonImageSource
        {
            get
            {
                return (System.Windows.Media.ImageSource)GetValue(PopupColorButtonImageSourceProperty);
            }
            set
            {
                SetValue(PopupColorButtonImageSourceProperty, value);
            }
        }

        /// <summary>
        /// IsOn
        /// </summary>
        public static readonly DependencyProperty ShowToggleButtonProperty = DependencyProperty.Register("ShowToggleButton", typeof(System.Windows.Visibility),
            typeof(ObbevikPopupColorButtonControl), new UIPropertyMetadata(System.Windows.Visibility.Collapsed));
        /// <summary>
        /// A Visibility rather than a bool; defaults to Collapsed and drives the small arrow grid
        /// in the ComboBoxPopupColorButtonTemplate resource.
        /// </summary>
        public System.Windows.Visibility ShowToggleButton
        {
            get
            {
                return (System.Windows.Visibility)GetValue(ShowToggleButtonProperty);
            }
            set
            {
                SetValue(ShowToggleButtonProperty, value);
            }
        }

        /// <summary>
        /// ToggleButtonOpacity
        /// </summary>
        public static readonly DependencyProperty ToggleButtonOpacityProperty = DependencyProperty.Register("ToggleButtonOpacity", typeof(double), typeof(ObbevikPopupColorButtonControl), new UIPropertyMetadata(0.7));
        /// <summary>
        /// Defaults to 0.7 and is bound two-way to the opacity of the IconBox presenter in the same
        /// resource template.
        /// </summary>
        public double ToggleButtonOpacity
        {
            get
            {
                return (double)GetValue(ToggleButtonOpacityProperty);
            }
            set
            {
                SetValue(ToggleButtonOpacityProperty, value);
            }
        }

        /// <summary>
        /// Command
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ObbevikPopupColorButtonControl));
        /// <summary>
        /// Bound to the template's button, and also executed each time the drop-down opens.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Command
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(ObbevikPopupColorButtonControl));
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Additional Content that is show while popup
        /// </summary>
        public static readonly DependencyProperty AdditionalContentProperty = DependencyProperty.Register("AdditionalContent", typeof(object), typeof(ObbevikPopupColorButtonControl));
        /// <summary>
        /// Shown inside the popup's border in the applied template.
        /// </summary>
        public object AdditionalContent
        {
            get
            {
                return GetValue(AdditionalContentProperty);
            }
            set
            {
                SetValue(AdditionalContentProperty, value);
            }
        }
            
        /// <summary>
        /// Command runs first, and only when CanExecute allows it for CommandParameter; the popup
        /// is repositioned afterwards, and only when a placement target has been stored.
        /// </summary>
        protected override void OnDropDownOpened(EventArgs e)
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
            if (PopuprelativeTo != null)
            {
                // The popup is found by its template name, which relies on the template being
                // applied and keeping the name m_ItemsPopup.
                Popup thePopup = this.Template.FindName("m_ItemsPopup", this) as Popup;

                // Relative placement measures the offsets from the target's top-left corner; this
                // replaces the template's Bottom placement for this opening and all later ones.
                thePopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
                thePopup.PlacementTarget = PopuprelativeTo;
                thePopup.HorizontalOffset = PopupHorizontalOffset;
                thePopup.VerticalOffset = PopupVerticalOffset;
                // The width follows the target, so a target 200 wide gives a popup 202 wide; the
                // target must be a FrameworkElement, or the cast yields null and the access
                // throws.
                thePopup.Width = (PopuprelativeTo as FrameworkElement).ActualWidth + 2;
            }
            base.OnDropDownOpened(e);
        }

        protected void OnSizeChanged(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only stores the values; they take effect at the next drop-down opening, not on a popup
        /// that is already open.
        /// </summary>
        public void SetPlacementRelativeTo(UIElement relativeTo, double HorizontalOffset, double VerticalOffset)
        {
            PopuprelativeTo = relativeTo;
            PopupHorizontalOffset = HorizontalOffset;
            PopupVerticalOffset = VerticalOffset;
        }

        public ObbevikPopupColorButtonControl()
        {
            InitializeComponent();
        }

        public void OnBtnClick(object sender, RoutedEventArgs e)
        {
        }
	}
}

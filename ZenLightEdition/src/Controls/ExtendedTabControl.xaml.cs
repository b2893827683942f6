/*
 * A TabControl that defines two inheritable attached flags: IsDarkBackground, which defaults to
 * false, and IsActivated, which defaults to true. Both use
 * FrameworkPropertyMetadataOptions.Inherits, so a value set on the tab control or on any element
 * flows down to descendants that have no value of their own. The instance properties and the
 * static accessors all read and write the same two dependency properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// This is a template control which implements the behaviour of anExtended TabControl.
    /// </summary>
    public partial class ExtendedTabControl : TabControl
    {
        public static readonly DependencyProperty IsDarkBackgroundProperty =
            DependencyProperty.RegisterAttached("IsDarkBackground",
                                                                              typeof (bool),
                                                                              typeof (ExtendedTabControl),
                                                                              new FrameworkPropertyMetadata(false,FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty IsActivatedProperty =
            DependencyProperty.RegisterAttached("IsActivated",
                                                                              typeof (bool),
                                                                              typeof (ExtendedTabControl),
                                                                              new FrameworkPropertyMetadata(true,FrameworkPropertyMetadataOptions.Inherits));

        #region register properties

        /// <summary>
        /// The instance wrapper and SetIsDarkBackground/GetIsDarkBackground share one property, so
        /// a value set through either is seen by both.
        /// </summary>
        public bool IsDarkBackground
        {
            get { return (bool) GetValue(IsDarkBackgroundProperty); }
            set { SetValue(IsDarkBackgroundProperty,value); }
        }

        public static void SetIsDarkBackground(UIElement element, bool value)
        {
            element.SetValue(IsDarkBackgroundProperty, value);
        }

        public static bool GetIsDarkBackground(UIElement element)
        {
            return (bool) element.GetValue(IsDarkBackgroundProperty);
        }

        #endregion

        public bool IsActivated
        {
            get { return (bool)GetValue(IsActivatedProperty); }
            set { SetValue(IsActivatedProperty, value); }
        }

        public static void SetIsActivated(UIElement element, bool value)
        {
            element.SetValue(IsActivatedProperty, value);
        }

        /// <summary>
        /// Reads IsActivatedProperty, so it returns true when the element is activated, which is
        /// also the default.
        /// </summary>
        public static bool GetIsDeactivated(UIElement element)
        {
            return (bool)element.GetValue(IsActivatedProperty);
        }

        public ExtendedTabControl()
        {
            InitializeComponent();
        }
    }
}

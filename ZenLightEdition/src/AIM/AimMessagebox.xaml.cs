/*
 * Frame-window content for message boxes; once loaded, it gives keyboard focus to the first of up
 * to five buttons that is visible and has a recognised caption. Buttons are looked up by name in
 * the visual tree, so they must exist when Loaded fires.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Utilities;


namespace IxbeRia.AIM
{
    public partial class AimMessageBox : AimFrameWindowContent
    {
        public AimMessageBox()
        {
            InitializeComponent();
            // focused needed for KeyBinding
            Loaded += new RoutedEventHandler(AimMessageBoxControl_Loaded);
        }

        /// <summary>
        /// Returns true only when the named button is found, is visible and has one of the listed
        /// captions (compared exactly, including the underscore access-key marker). Buttons whose
        /// content is not a string, such as "_No", never receive focus here.
        /// </summary>
        private bool CheckFocus(string ButtonName)
        {
            Button button = VisualTreeHelperEx.FindVisualChild(this, ButtonName) as Button;
            if (button == null)
            {
                return false;
            }
            if (button.Visibility != Visibility.Visible)
            {
                return false;
            }
            string strContent = button.Content as string;
            if (strContent == "_Cancel" ||
                strContent == "_Yes" ||
                strContent == "_Ok" ||
                strContent == "Yes to _all" ||
                strContent == "_Retry" || 
                strContent == "_Abort")
            {
                button.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks Button1 to Button5 in order and stops at the first that takes focus. For example,
        /// if Button1 shows "_No" and Button2 shows "_Cancel", Button2 gets focus. If none matches,
        /// focus is not set here.
        /// </summary>
        private void AimMessageBoxControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (CheckFocus("Button1"))
            {
                return;
            }
            if (CheckFocus("Button2"))
            {
                return;
            }
            if (CheckFocus("Button3"))
            {
                return;
            }
            if (CheckFocus("Button4"))
            {
                return;
            }
            CheckFocus("Button5");

        }


    }
}

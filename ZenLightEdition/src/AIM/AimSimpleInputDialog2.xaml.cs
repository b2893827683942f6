/*
 * Shows one text box in a framed window and reports the choice through
 * AimApplication.Current.ProfileSaveRetValue: 1 for OK or Return, 0 for Cancel or Escape, with the
 * window closed first in both cases. AimSimpleInputWindowCreator2 builds this content under the
 * type name SimpleInput2.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.XPath;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimSimpleInputDialog2.xaml
    /// </summary>
    [ObbevikSupportsContextHelp(false)]
    public partial class AimSimpleInputDialog2 : AimFrameWindowContent
    {
        public AimSimpleInputDialog2()
        {
            InitializeComponent();
			// Focus and select-all run in the constructor, so any text present then is selected
			// and the first keystroke replaces it.
			if (TextInputBox.Visibility == Visibility.Visible)
			{
				TextInputBox.Focus();
				TextInputBox.SelectionStart = 0;
				TextInputBox.SelectionLength = TextInputBox.Text.Length;
			}
		}


        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                OnCancel(this, null);
            }
            else if (e.Key == Key.Return)
            {
                OnOk(this, null);
            }
        }

        public void OnOk(object sender, RoutedEventArgs e)
        {
            OnCloseWindow(this, new RoutedEventArgs());
            // The result is written only after OnCloseWindow returns.
            AimApplication.Current.ProfileSaveRetValue = 1;
        }

        public void OnCancel(object sender, RoutedEventArgs e)
        {
            OnCloseWindow(this, new RoutedEventArgs());
            AimApplication.Current.ProfileSaveRetValue = 0;
        }
    }

    public class AimSimpleInputWindowCreator2 : IxbeRia.AIM.AimFrameWindowCreator
    {
        protected override AimFrameWindowContent CreateContent()
        {
            return new AimSimpleInputDialog2();
        }

        protected override string InstanceTypeName()
        {
            return "SimpleInput2";
        }
    }
}

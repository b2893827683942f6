/*
 * Dialog content for the frame window, with its layout defined in XAML. A creator class builds it
 * and labels it with the instance type name "RemainingOperations".
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimRemainingOperationsDialog.xaml
    /// </summary>
    [IxbeRia.Controls.ObbevikSupportsContextHelp(true)]
    public partial class AimRemainingOperationsDialog : AimFrameWindowContent
    {
        public AimRemainingOperationsDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Gives keyboard focus to the element that raised Loaded, so the dialog opens ready for
        /// keyboard input; a sender that is not a UIElement leaves focus unchanged.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UIElement element = sender as UIElement;

            if (element != null)
            {
                element.Focus();
            }
        }
    }

    public class AimRemainingOperationsWindowCreator : AimFrameWindowCreator
    {
        protected override AimFrameWindowContent CreateContent()
        {
            return new AimRemainingOperationsDialog();
        }

        protected override string InstanceTypeName()
        {
            return "RemainingOperations";
        }

    }

}

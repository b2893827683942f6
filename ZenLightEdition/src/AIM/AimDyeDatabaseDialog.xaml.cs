/*
 * Dialog content for the frame window, with its layout defined in XAML. A creator class builds it
 * and labels it with the instance type name "DyeDatabaseDialog".
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimDyeDatabaseDialog.xaml
    /// </summary>
    [IxbeRia.Controls.ObbevikSupportsContextHelp(true)]
    public partial class AimDyeDatabaseDialog : AimFrameWindowContent
    {
        public AimDyeDatabaseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves keyboard focus to the loaded sender so it starts out focused; any sender that is
        /// not a UIElement is ignored.
        /// </summary>
        private void OnCancelLoaded(object sender, RoutedEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null) { element.Focus(); }
        }

    }

    public class AimDyeDatabaseWindowCreator : AimFrameWindowCreator
    {
        protected override AimFrameWindowContent CreateContent()
        {
            return new AimDyeDatabaseDialog();
        }

        protected override string InstanceTypeName()
        {
            return "DyeDatabaseDialog";
        }

    }

}

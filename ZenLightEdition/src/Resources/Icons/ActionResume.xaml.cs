/*
 * Icon code-behind deriving from ContentControl; the constructor only loads the markup-declared
 * visuals.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ActionResume.xaml
    /// </summary>

    public partial class ActionResume : ContentControl
    {
        public ActionResume()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Hosts the main menu defined in XAML and exposes it through a property that finds it by name in
 * the visual tree.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;


namespace IxbeRia.AIM
{
    public partial class AimMainMenu : UserControl
    {
        public AimMainMenu()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        public Menu Menu
        {
            get
            {
                // The as cast yields null when the element found is not a Menu.
                return IxbeRia.Utilities.VisualTreeHelperEx.FindVisualChild(this, "theMenu") as Menu;
            }
        }

    }
}

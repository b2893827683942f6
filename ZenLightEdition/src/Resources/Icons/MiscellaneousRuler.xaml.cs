/*
 * Icon content control whose constructor loads markup that only names its root thisControl.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class MiscellaneousRuler : ContentControl
    {        
        public MiscellaneousRuler()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Combo box subclass whose constructor only loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public partial class ObbevikComboBox : ComboBox
    {
        public ObbevikComboBox()
        {
            this.InitializeComponent();
        }
    }
}

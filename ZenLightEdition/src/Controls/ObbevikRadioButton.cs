/*
 * A radio button whose look and content come entirely from its XAML markup, which the constructor
 * loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikRadioButton.xaml
    /// </summary>
    public partial class ObbevikRadioButton : RadioButton
    {
        #region construction
        public ObbevikRadioButton()
        {
            InitializeComponent();
        }
        #endregion
    }
}

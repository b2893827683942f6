/*
 * A button whose look and content come entirely from its XAML markup; the constructor only loads
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikButton.xaml
    /// </summary>
    public partial class ObbevikButton : Button
    {
        #region construction
        public ObbevikButton()
        {
            InitializeComponent();
        }
        #endregion
    }
}

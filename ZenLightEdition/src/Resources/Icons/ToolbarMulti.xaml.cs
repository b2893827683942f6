/*
 * An icon defined in XAML whose drawing is loaded by the constructor; the code-behind adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolbarMulti.xaml
    /// </summary>
    public partial class ToolbarMulti : ContentControl
    {
        #region construction
        public ToolbarMulti()
        {
            InitializeComponent();
        }
        #endregion
    }
}

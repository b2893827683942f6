/*
 * Icon content control whose drawing is defined entirely in its XAML; the code-behind only loads
 * that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    /// <summary>
    /// Interaction logic for ClipBinaryOutlined.xaml
    /// </summary>
    public partial class ClipBinaryOutlined : ContentControl
    {
        #region Construction -------------------------------------------------------
        public ClipBinaryOutlined()
        {
            InitializeComponent();
        }

        #endregion Construction
    }
}

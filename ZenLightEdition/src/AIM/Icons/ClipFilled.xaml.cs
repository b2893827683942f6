/*
 * An icon whose drawing is defined in XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    /// <summary>
    /// Interaction logic for ClipFilled.xaml
    /// </summary>
    public partial class ClipFilled : ContentControl
    {
        #region construction
        public ClipFilled()
        {
            InitializeComponent();
        }
        #endregion
    }
}

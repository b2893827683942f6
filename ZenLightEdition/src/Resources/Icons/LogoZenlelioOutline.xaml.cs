/*
 * Icon content control; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class LogoZenSmall : ContentControl
    {
        public LogoZenSmall()
        {
            InitializeComponent();
        }
    }
}

/*
 * Logo built as a content control whose constructor just loads the markup drawing.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class LogoZenlelioOutline : ContentControl
    {
        public LogoZenlelioOutline()
        {
            InitializeComponent();
        }
    }
}

/*
 * Vector icon built as a content control; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    public partial class ClipFilledOutlined : ContentControl
    {
        public ClipFilledOutlined()
        {
            InitializeComponent();
        }
    }
}

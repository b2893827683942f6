/*
 * Content control whose constructor only loads its empty XAML markup and adds no behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
    public partial class ClipOpaqueOutlined : ContentControl
    {
        public ClipOpaqueOutlined()
        {
            this.InitializeComponent();
        }
    }
}

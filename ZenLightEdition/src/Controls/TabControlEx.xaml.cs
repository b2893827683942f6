/*
 * TabControl with no added behaviour; its constructor only loads the accompanying XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for TabControlEx.xaml
    /// </summary>
    public partial class TabControlEx : TabControl
    {
        public TabControlEx()
        {
            InitializeComponent();
        }
    }
}

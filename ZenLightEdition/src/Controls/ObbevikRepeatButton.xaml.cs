/*
 * RepeatButton whose only addition is the XAML loaded by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikRepeatButton.xaml
    /// </summary>
    public partial class ObbevikRepeatButton : RepeatButton
    {
        public ObbevikRepeatButton()
        {
            InitializeComponent();
        }
    }
}

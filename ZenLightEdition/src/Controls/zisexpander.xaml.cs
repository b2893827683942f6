/*
 * Expander subclass whose look comes from its XAML; the constructor only calls InitializeComponent
 * to load it.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikExpander.xaml
    /// </summary>
    public partial class ObbevikExpander : Expander
    {
        public ObbevikExpander()
        {
            InitializeComponent();
        }
    }
}

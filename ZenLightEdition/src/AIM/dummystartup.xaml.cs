/*
 * Window whose content comes entirely from its XAML; the constructor only calls
 * InitializeComponent to load it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for DummyStartup.xaml
    /// </summary>
    public partial class DummyStartup : Window
    {
        public DummyStartup()
        {
            this.InitializeComponent();
        }
    }
}

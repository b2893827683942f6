/*
 * Code-behind of a UserControl panel that holds no logic or state; its constructor only loads the
 * panel's XAML markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Interface;
using IxbeRia.Utilities;
using System.Windows.Threading;

namespace IxbeRia.AIM.GUI
    {
    public partial class AimProcessingFuncIcsCorrelation : UserControl
        {
        public AimProcessingFuncIcsCorrelation()
            {
            InitializeComponent();
            }
        }
    }

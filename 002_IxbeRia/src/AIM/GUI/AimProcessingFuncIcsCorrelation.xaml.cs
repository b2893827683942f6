/*
 * Code-behind of a UserControl panel that holds no logic or state; its constructor only loads the
 * panel's XAML markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Tools;
using IxbeRia.AIM.Functions;
using IxbeRia.Interface;
using IxbeRia.AIM.Parameter;
using IxbeRia.CZI.Pyramid;
using IxbeRia.Utilities;
using IxbeRia.AIM.Document;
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

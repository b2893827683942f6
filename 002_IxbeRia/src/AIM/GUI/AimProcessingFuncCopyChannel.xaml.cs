/*
 * UserControl panel whose constructor does nothing but load its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Tools;
using IxbeRia.AIM.Functions;
using IxbeRia.Interface;
using IxbeRia.AIM.Parameter;
using IxbeRia.CZI.Pyramid;

namespace IxbeRia.AIM.GUI
    {
    public partial class AimProcessingFuncCopyChannel : UserControl
        {
        public AimProcessingFuncCopyChannel()
            {
            InitializeComponent();
            }
        }
    }

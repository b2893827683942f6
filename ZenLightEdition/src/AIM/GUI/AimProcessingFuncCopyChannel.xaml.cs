/*
 * UserControl panel whose constructor does nothing but load its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Interface;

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

/*
 * UserControl panel whose constructor only loads its XAML markup and adds no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Utilities;

namespace IxbeRia.AIM.GUI
    {
    public partial class AimProcessingFuncAverage : UserControl
        {
        public AimProcessingFuncAverage()
            {
            InitializeComponent();
            }
        }
    }

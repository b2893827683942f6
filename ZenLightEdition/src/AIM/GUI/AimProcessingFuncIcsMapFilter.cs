/*
 * A user control whose code only builds its markup-defined element tree.
 */
namespace IxbeRia.AIM.GUI
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class AimProcessingFuncIcsMapFilter : UserControl
    {
        public AimProcessingFuncIcsMapFilter()
        {
            InitializeComponent();
        }
    }
}

/*
 * User control whose constructor just loads its markup; that markup declares no child elements, so
 * nothing is shown.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.AIM;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Control to display Processings
    /// </summary>
    public partial class AimProcessingFuncSubset : UserControl
    {
        public AimProcessingFuncSubset()
        {
            this.InitializeComponent();
        }
    }
}

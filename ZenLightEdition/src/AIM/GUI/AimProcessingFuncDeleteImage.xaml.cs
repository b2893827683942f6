/*
 * A user control whose code-behind only loads its XAML in the constructor; all of its appearance
 * comes from that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaktionslogik für AimProcessingFuncDeleteImage.xaml
    /// </summary>
    public partial class AimProcessingFuncDeleteImage : UserControl
    {
        public AimProcessingFuncDeleteImage()
        {
            InitializeComponent();
        }
    }
}

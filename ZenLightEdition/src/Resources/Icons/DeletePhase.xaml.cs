/*
 * Viewbox icon whose constructor only loads its empty XAML markup.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class DeletePhase : Viewbox
    {
        public DeletePhase()
        {
            this.InitializeComponent();
        }
    }
}

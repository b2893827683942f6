/*
 * Viewbox icon whose markup holds two nested, empty canvases. After the base handling, every
 * dependency property change is also passed to IconEventHandler.OnPropertyChanged.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class Lambda : Viewbox
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            IconEventHandler.OnPropertyChanged(this, e);
        }

        public Lambda()
        {
            this.InitializeComponent();
        }
    }
}

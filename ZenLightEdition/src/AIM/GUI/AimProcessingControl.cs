/*
 * Processing panel whose constructor times its own InitializeComponent and writes the result to
 * the trace output. OnTabLoaded passes this control's DataContext on to whatever element raises
 * the event, so that element shows the same data.
 */
namespace IxbeRia.AIM.GUI
{
    using System.Windows;
    using System.Windows.Controls;

    using IxbeRia.Controls;
    using IxbeRia.Utilities;

    [ObbevikSupportsInfo(false)]
    [ObbevikSupportsAdvancedMode(false)]
    public partial class AimProcessingControl : UserControl
    {
        public AimProcessingControl()
        {
            MeasTime measTime = new MeasTime();
            InitializeComponent();
            System.Diagnostics.Trace.WriteLine(measTime.StopMessage(1, "AimProcessingControl "));
        }

        public void OnTabLoaded(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement)sender).DataContext = DataContext;
        }

    }
}

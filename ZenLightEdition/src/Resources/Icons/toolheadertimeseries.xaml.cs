/*
 * Hosts a tool-header icon as a UserControl whose whole appearance comes from its paired markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderTimeSeries.xaml
    /// </summary>
    public partial class ToolheaderTimeSeries : UserControl
    {
        #region Constructor

        public ToolheaderTimeSeries()
        {
            // Builds the markup-defined content.
            InitializeComponent();
        }
        #endregion
    }
}

/*
 * Wraps a stage tool-header icon in a ContentControl, with no state or behaviour beyond loading
 * its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderStage.xaml
    /// </summary>
    public partial class ToolheaderStage : ContentControl
    {
        #region Constructor
        public ToolheaderStage()
        {
            InitializeComponent();
        }
        #endregion
    }
}

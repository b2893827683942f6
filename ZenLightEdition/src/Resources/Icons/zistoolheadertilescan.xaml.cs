/*
 * Presents a tool-header icon as a ContentControl. Everything it draws is declared in the paired
 * markup, not in code.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ToolheaderTileScan.xaml
    /// </summary>
    public partial class ToolheaderTileScan : ContentControl
    {
        #region Constructor

        public ToolheaderTileScan()
        {
            InitializeComponent();
        }
        #endregion
    }
}

/*
 * Renders a light-path tool-header icon whose shapes are all defined in the companion markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolheaderPathofLight.xaml
	/// </summary>
	public partial class ToolheaderPathofLight : UserControl
	{
		#region Constructor
		public ToolheaderPathofLight()
		{
			InitializeComponent();
		}
		#endregion
	}
}

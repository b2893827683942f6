/*
 * Empty panel whose constructor only loads the companion markup, which declares no content, so
 * anything shown must be placed into it by its user.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using IxbeRia.Controls;
using IxbeRia.App;


namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolheaderInformationOnExperiment.xaml
	/// </summary>
	public partial class ToolheaderInformationOnExperiment : UserControl
	{
		public ToolheaderInformationOnExperiment()
		{
			InitializeComponent();
		}
	}
}

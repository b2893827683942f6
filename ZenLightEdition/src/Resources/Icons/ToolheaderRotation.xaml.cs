/*
 * Panel with no content of its own whose constructor only builds its element tree from the
 * companion markup, which declares nothing inside it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using IxbeRia.Controls;
using IxbeRia.App;


namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolheaderRotation.xaml
	/// </summary>
	public partial class ToolheaderRotation : UserControl
	{
		public ToolheaderRotation()
		{
			InitializeComponent();
		}
	}
}

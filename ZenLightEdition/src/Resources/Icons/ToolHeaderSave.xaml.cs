/*
 * Code-behind for an empty UserControl whose constructor only loads the markup from its XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolHeaderSave.xaml
	/// </summary>
	public partial class ToolHeaderSave : UserControl
	{
		public ToolHeaderSave()
		{
			this.InitializeComponent();
		}
	}
}

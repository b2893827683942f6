/*
 * Backs an empty ContentControl defined in XAML; creating it only runs InitializeComponent to load
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolheaderModels.xaml
	/// </summary>
	public partial class ToolheaderModels : ContentControl
	{
		public ToolheaderModels()
		{
			this.InitializeComponent();
		}
	}
}

/*
 * Toolbar copy icon as a UserControl; the constructor only loads its markup-defined drawing.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolbarCopy.xaml
	/// </summary>
	public partial class ToolbarCopy : UserControl
	{
		#region Constructor
		public ToolbarCopy()
		{
			InitializeComponent();
		}
		#endregion
	}
}

/*
 * Content control that loads its empty markup and shows only assigned Content.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousPause.xaml
	/// </summary>
	public partial class MiscellaneousPause : ContentControl
	{
		public MiscellaneousPause()
		{
			InitializeComponent();
		}
	}
}

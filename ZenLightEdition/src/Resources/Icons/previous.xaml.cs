/*
 * Scales its markup-defined drawing to the available space by deriving from Viewbox.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for Previous.xaml
	/// </summary>
	public partial class Previous : Viewbox
	{
		#region Constructor
		public Previous()
		{
			InitializeComponent();
		}
		#endregion
	}
}

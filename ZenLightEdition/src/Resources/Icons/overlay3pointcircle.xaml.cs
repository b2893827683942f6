/*
 * Three-point-circle overlay icon as a UserControl, with its drawing taken wholly from the paired
 * markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for Overlay3PointCircle.xaml
	/// </summary>
	public partial class Overlay3PointCircle : UserControl
	{
		#region Constructor
		public Overlay3PointCircle()
		{
			InitializeComponent();
		}
		#endregion
	}
}

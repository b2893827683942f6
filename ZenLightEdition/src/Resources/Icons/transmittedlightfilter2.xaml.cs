/*
 * Derives from Viewbox, so the markup-defined drawing scales to whatever space the parent gives
 * it.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for TransmittedLightFilter2.xaml
	/// </summary>
	public partial class TransmittedLightFilter2 : Viewbox
	{
		#region Constructor
		public TransmittedLightFilter2()
		{
			InitializeComponent();
		}
		#endregion
	}
}

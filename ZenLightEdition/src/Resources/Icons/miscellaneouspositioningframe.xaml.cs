/*
 * Positioning-frame icon built on ContentControl, with its visuals declared in markup and no state
 * or behaviour in code.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousPositioningFrame.xaml
	/// </summary>
	public partial class MiscellaneousPositioningFrame : ContentControl
	{
		#region Constructor
		public MiscellaneousPositioningFrame()
		{
			InitializeComponent();
		}
		#endregion
	}
}

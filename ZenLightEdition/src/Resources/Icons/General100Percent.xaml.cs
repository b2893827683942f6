/*
 * Code-behind for an icon user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for General100Percent.xaml
    /// </summary>
	public partial class General100Percent : UserControl
	{
		public General100Percent()
		{
			this.InitializeComponent();
		}
	}
}

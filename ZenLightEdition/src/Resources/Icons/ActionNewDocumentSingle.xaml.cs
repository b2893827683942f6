/*
 * UserControl code-behind whose constructor applies the paired XAML markup via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	public partial class ActionNewDocumentSingle : UserControl
	{
		public ActionNewDocumentSingle()
		{
			this.InitializeComponent();
		}
	}
}

/*
 * TextBlock used as a tab caption; its markup routes SizeChanged to an empty handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
	public partial class TabControlCaption : TextBlock
	{
		public TabControlCaption()
		{
			InitializeComponent();
		}

		public void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
		}
	}
}

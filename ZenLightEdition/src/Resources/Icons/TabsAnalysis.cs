/*
 * Builds an icon as a UserControl from compiled markup and keeps its markup root, which is this
 * instance, in thisControl.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class TabsAnalysis : UserControl, IComponentConnector
	{
		internal TabsAnalysis thisControl;
		private bool _contentLoaded;

		public TabsAnalysis() 
		{
			InitializeComponent();
		}
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/tabs/tabsanalysis.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// ID 1 is the root element; any other ID only marks the content as loaded.
			if (connectionId == 1)
			{
				thisControl = (TabsAnalysis)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

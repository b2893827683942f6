/*
 * Builds an icon as a ContentControl from compiled markup; while loading, the connector stores the
 * markup's root element in thisControl, and that root is this instance.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class TabsContainerOptions : ContentControl, IComponentConnector
	{
		internal TabsContainerOptions thisControl;
		private bool _contentLoaded;

		public TabsContainerOptions() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/tabs/tabscontaineroptions.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// Only ID 1 is wired; every other ID just sets the loaded flag.
			if (connectionId == 1)
			{
				thisControl = (TabsContainerOptions)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

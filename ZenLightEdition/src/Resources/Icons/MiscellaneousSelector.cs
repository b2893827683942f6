/*
 * Builds an icon as a ContentControl from compiled markup, and the connector stores the markup's
 * root, this same instance, in thisControl.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class MiscellaneousSelector : ContentControl, IComponentConnector
	{
		internal MiscellaneousSelector thisControl;
		private bool _contentLoaded;

		public MiscellaneousSelector() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneousselector.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// ID 1 is the root element; any other ID only marks the content as loaded.
			if (connectionId == 1)
			{
				thisControl = (MiscellaneousSelector)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

/*
 * Builds an icon as a UserControl from compiled markup and keeps its root element, which is this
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
	public class ActionStart : UserControl, IComponentConnector
	{
		internal ActionStart thisControl;
		private bool _contentLoaded;

		public ActionStart() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/action/actionstart.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// Only ID 1 is wired to a field; any other ID only marks the content as loaded.
			if (connectionId == 1)
			{
				thisControl = (ActionStart)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

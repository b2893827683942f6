/*
 * Builds an icon as a UserControl from compiled markup; the connector stores the markup's root,
 * this same instance, in thisControl while loading.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class PathofLightFilterNWSE : UserControl, IComponentConnector
	{
		internal PathofLightFilterNWSE thisControl;
		private bool _contentLoaded;

		public PathofLightFilterNWSE() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/pathoflight/pathoflightfilternwse.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// Only ID 1 is wired to a field; any other ID just sets the loaded flag.
			if (connectionId == 1)
			{
				thisControl = (PathofLightFilterNWSE)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

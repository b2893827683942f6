using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Builds an icon as a UserControl from compiled markup; while loading, the connector stores
	/// the root element, this same instance, in thisControl.
	/// </summary>
	public class Apply : UserControl, IComponentConnector
	{
		internal Apply thisControl;
		private bool _contentLoaded;

		public Apply() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/action/apply.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// ID 1 is the root; every other ID just sets the loaded flag.
			if (connectionId == 1)
			{
				thisControl = (Apply)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

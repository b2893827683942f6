/*
 * Builds an icon as a Viewbox, so the content loaded from its compiled markup scales to whatever
 * size the host gives it.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class Pan : Viewbox, IComponentConnector
	{
		private bool _contentLoaded;

		public Pan() 
		{
			InitializeComponent();
		}
		/// <summary>
		/// Returns early once loaded, so the markup is applied only once.
		/// </summary>
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/todo/pan.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			_contentLoaded = true;
		}
	}
}

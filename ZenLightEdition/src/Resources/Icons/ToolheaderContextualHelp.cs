/*
 * Builds an icon control by loading its compiled markup from the application's resources when the
 * control is constructed.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class ToolheaderContextualHelp : UserControl, IComponentConnector
	{
		private bool _contentLoaded;

		public ToolheaderContextualHelp() 
		{
			InitializeComponent();
		}
		/// <summary>
		/// The loaded flag makes repeat calls return at once, so the markup is applied to this
		/// instance only a single time.
		/// </summary>
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/toolheader/toolheadercontextualhelp.xaml", UriKind.Relative);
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

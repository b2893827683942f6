/*
 * Builds an icon as a UserControl from compiled markup that is loaded once, when the control is
 * constructed.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class GeneralZoomOut : UserControl, IComponentConnector
	{
		private bool _contentLoaded;

		public GeneralZoomOut() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/general/generalzoomout.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		/// <summary>
		/// The markup wires no elements, so every call just sets the loaded flag.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			_contentLoaded = true;
		}
	}
}

/*
 * Builds a Viewbox icon from compiled markup and keeps references to its named canvas and two
 * paths, which the connector fills in while the markup loads.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Shapes;

namespace IxbeRia.Resources.Icons
{
	public class LockCrossHair : Viewbox, IComponentConnector
	{
		internal Canvas Canvas;
		internal Path Path;
		internal Path Path1;
		private bool _contentLoaded;

		public LockCrossHair() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/todo/lockcrosshair.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// IDs 1 to 3 map to the canvas, the first path and the second path; any other ID only
			// sets the loaded flag.
			switch (connectionId)
			{
				case 1:
					Canvas = (Canvas)target;
					return;
				case 2:
					Path = (Path)target;
					return;
				case 3:
					Path1 = (Path)target;
					return;
				default:
					_contentLoaded = true;
					return;
			}
		}
	}
}

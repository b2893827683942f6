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
	public class OpenImagesAddtoArchive : UserControl, IComponentConnector
	{
		internal OpenImagesAddtoArchive thisControl;
		private bool _contentLoaded;

		public OpenImagesAddtoArchive() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/openimages/openimagesaddtoarchive.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// ID 1 is the markup root; every other ID only marks the content as loaded, so a
			// repeat load is skipped.
			if (connectionId == 1)
			{
				thisControl = (OpenImagesAddtoArchive)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

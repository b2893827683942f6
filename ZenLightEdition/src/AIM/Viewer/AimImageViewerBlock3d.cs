/*
 * A user control whose only behavior is loading its layout from markup when constructed. The
 * loaded flag makes later InitializeComponent calls do nothing.
 */
namespace IxbeRia.AIM.Viewer
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;

	public class AimImageViewerBlock3d : UserControl, IComponentConnector
	{
		public AimImageViewerBlock3d()
		{
			this.InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent()
		{
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/viewer/lsm/viewerblocks/aimimageviewerblock3d.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			this._contentLoaded = true;
		}

		private bool _contentLoaded;
	}
}

/*
 * A user control that loads its layout from markup when constructed and keeps a reference to one
 * named action button from that markup.
 */
namespace IxbeRia.AIM.Viewer
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using IxbeRia.Controls;
	using IxbeRia.Interface;

	/// <summary>
	/// Interaction logic for AimImageViewerPseudo3DControl.xaml
	/// </summary>
	public class AimImageViewerPseudo3DControl : UserControl, IComponentConnector
	{
		public AimImageViewerPseudo3DControl()
		{
			InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent()
		{
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/viewer/lsm/aimimageviewerpseudo3dcontrol.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		/// <summary>
		/// Loading calls this with connection id 1 for that button, which is stored in
		/// mouseSelectButton. Any other id only marks the control as loaded.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1) {
				mouseSelectButton = (ObbevikActionButton)target;
				return;
			}
			this._contentLoaded = true;
		}

		/// <summary>
		/// Null until the markup has been loaded and connected.
		/// </summary>
		internal ObbevikActionButton mouseSelectButton;

		private bool _contentLoaded;
	}
}

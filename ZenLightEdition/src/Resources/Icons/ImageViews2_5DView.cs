/*
 * Builds an icon as a ContentControl whose visuals come from compiled markup loaded once in the
 * constructor.
 */
using System.Diagnostics;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class ImageViews2_5DView : ContentControl, IComponentConnector
	{
		private bool _contentLoaded;

		public ImageViews2_5DView() 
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
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/imageviews/imageviews2_5dview.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		/// <summary>
		/// Nothing in the markup is wired by ID, so this only sets the loaded flag.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			_contentLoaded = true;
		}
	}
}

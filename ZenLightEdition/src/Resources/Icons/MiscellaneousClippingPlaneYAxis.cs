/*
 * Builds a ContentControl icon from compiled markup and adds two dependency properties, a mode and
 * a brush, that hosts can set, bind or style like any other dependency property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
	public class MiscellaneousClippingPlaneYAxis : ContentControl, IComponentConnector
	{
		private bool _contentLoaded;

		public MiscellaneousClippingPlaneYAxis() 
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads as Position1 on any instance that has not had a value set, bound or styled.
		/// </summary>
		public static readonly DependencyProperty ClippingPlaneModeProperty = DependencyProperty.Register("ClippingPlaneMode", typeof(ClippingPlaneMode), typeof(MiscellaneousClippingPlaneYAxis), new UIPropertyMetadata(ClippingPlaneMode.Position1));

		/// <summary>
		/// The default is one SolidColorBrush with RGB 105, 175, 41, created once in the metadata
		/// and shared by every instance without its own brush, so changing that brush object's
		/// color would affect all of them.
		/// </summary>
		public static readonly DependencyProperty ClippingPlaneBrushProperty = DependencyProperty.Register("ClippingPlaneBrush", typeof(System.Windows.Media.Brush), typeof(MiscellaneousClippingPlaneYAxis), new UIPropertyMetadata(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(105, 175, 41))));

		public ClippingPlaneMode ClippingPlaneMode
		{
			get
			{
				return (ClippingPlaneMode)GetValue(ClippingPlaneModeProperty);
			}
			set
			{
				SetValue(ClippingPlaneModeProperty, value);
			}
		}
		public System.Windows.Media.Brush ClippingPlaneBrush
		{
			get
			{
				return (System.Windows.Media.Brush)GetValue(ClippingPlaneBrushProperty);
			}
			set
			{
				SetValue(ClippingPlaneBrushProperty, value);
			}
		}

		/// <summary>
		/// Returns at once after the first load, so the markup is applied to this instance only
		/// once.
		/// </summary>
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneousclippingplaneyaxis.xaml", UriKind.Relative);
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

/*
 * Builds an icon as a UserControl from compiled markup and keeps the markup's root, which is this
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
	public class Experiment_Stop_Element01 : UserControl, IComponentConnector
	{
		internal Experiment_Stop_Element01 thisControl;
		private bool _contentLoaded;

		public Experiment_Stop_Element01() 
		{
			InitializeComponent();
		}
		/// <summary>
		/// The space in the resource folder name is written as %20 in the relative URI; the flag
		/// check makes the load happen only once.
		/// </summary>
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zicons/experiment%20representation/experiment_stop_element01.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1)
			{
				thisControl = (Experiment_Stop_Element01)target;
				return;
			}
			_contentLoaded = true;
		}
	}
}

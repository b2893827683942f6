/*
 * Builds and shows a modal window whose content, title and closing follow a data source provider.
 * Subclasses supply the content control and a type name, and may change the window type or how it
 * is shown. CreateInstance binds the title and the open state to the provider and applies fixed
 * dialog settings. It then makes the application's main window the owner and shows the window.
 */
namespace IxbeRia.AIM
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using IxbeRia.Interface;
	using IxbeRia.Utilities;
	using IxbeRia.Controls;
	
	public abstract class AimFrameWindowCreator : IObbevikWindowCreator
	{		
		/// <summary>
		/// With the default ShowDialog this call returns only after the window has closed, and it
		/// returns that closed frame. The title comes from a binding on TitleSource when set, else
		/// from Title, else from the main window's title. Application.Current.MainWindow must
		/// therefore exist.
		/// </summary>
		public object CreateInstance(DataSourceProvider dataSourceProvider)
		{
			Window frame = CreateFrame();
			
			IObbevikUIObject guiObject = null;
			if (frame is IObbevikUIObject) {
				guiObject = frame as IObbevikUIObject;
			}
			
			WindowFrame advancedFrame = null;
			if (frame is WindowFrame) {
				advancedFrame = frame as WindowFrame;
			}
			
			AimFrameWindowContent content = this.CreateContent();
			
			if (!String.IsNullOrEmpty(content.TitleSource)) {
				Binding titleBinding = new Binding(content.TitleSource);
				titleBinding.Source = dataSourceProvider;
				BindingOperations.SetBinding(frame, Window.TitleProperty, titleBinding);
			} else if (!String.IsNullOrEmpty(content.Title)) {
				frame.Title = content.Title;
			} else {
				frame.Title = Application.Current.MainWindow.Title;
			}
			
			// Binding WindowOpen to the provider lets the data close the window: when it turns
			// false, the content closes the WindowFrame around it. Before the content is placed in
			// the frame no such window can be found, so a false value at that point closes
			// nothing.
			if (!String.IsNullOrEmpty(content.WindowOpenSource)) {
				Binding windowOpenBinding = new Binding(content.WindowOpenSource);
				windowOpenBinding.Source = dataSourceProvider;
				BindingOperations.SetBinding(content, AimFrameWindowContent.WindowOpenProperty, windowOpenBinding);
			}
			
			frame.MinWidth = 50;
			frame.MinHeight = 50;
			frame.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
			frame.ClipToBounds = false;
			frame.Topmost = false;
			frame.ShowInTaskbar = false;
			frame.ResizeMode = ResizeMode.NoResize;
			frame.Content = content;
			frame.Owner = Application.Current.MainWindow;
			// Bindings inside the content resolve against the provider as their data context.
			frame.DataContext = dataSourceProvider;
			
			if (advancedFrame != null) {
				advancedFrame.UseAdvancedMode = content.UseAdvancedMode;
			}
			
			if (guiObject != null) {
				guiObject.Key = content.UiObjectKey;
			}
						
			ShowInstanceWindow(frame);

			return frame;
		}
		
		protected abstract AimFrameWindowContent CreateContent ();
		
		public string InstanceType {
			get { return InstanceTypeName(); }
		}
		
		protected abstract string InstanceTypeName ();
		
		protected virtual Window CreateFrame() {
			return new WindowFrame();
		}
		
		protected virtual void ShowInstanceWindow(Window instanceWindow) {
			instanceWindow.ShowDialog();
		}
	}
}

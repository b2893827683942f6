/*
 * Hosts a tree of experiments and drives its row connector lines, its view mode and whether the
 * main window may close. On load it reads the saved preview mode and thumbnail flag from the
 * application profile and syncs the toolbar toggles and menu checks to them. Later changes to
 * either property flow through StyleChanged into UpdateStyle, which writes them back to the
 * profile. Every layout pass of the tree walks the realized items and shows connector lines for
 * all but the last sibling. Closing the main window first runs ExitCommand and then cancels the
 * close unless CanCloseAll is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
	/// <summary>
	/// AimExperimentTree.xaml の相互作用ロジック
	/// </summary>
	public partial class AimExperimentTree : UserControl
	{
		/// <summary>
		/// Command run on double-click with the tree's selected item as parameter; when it is
		/// unset, double-clicks do nothing.
		/// </summary>
		public static readonly DependencyProperty ListCommandProperty = DependencyProperty.Register("ListCommand", typeof(ICommand), typeof(AimExperimentTree));
		public ICommand ListCommand
		{
			get { return (ICommand)GetValue(ListCommandProperty); }
			set { SetValue(ListCommandProperty, value); }
		}
		/// <summary>
		/// Defaults to false, so the main window refuses to close until a binding or caller sets
		/// this to true.
		/// </summary>
		public static readonly DependencyProperty CanCloseAllProperty = DependencyProperty.Register("CanCloseAll", typeof(bool), typeof(AimExperimentTree), new UIPropertyMetadata(false, PropertiesChanged));
		public static readonly DependencyProperty ExitCommandProperty = DependencyProperty.Register("ExitCommand", typeof(ICommand), typeof(AimExperimentTree));

		/// <summary>
		/// Shared change callback that passes the changed property's name on to the instance.
		/// </summary>
		private static void PropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			AimExperimentTree control = (AimExperimentTree)d;
			control.UpdateProperties(e.Property.Name);
		}
		private void UpdateProperties(string p)
		{
		}
		public bool CanCloseAll
		{
			get { return (bool)GetValue(CanCloseAllProperty); }
			set { SetValue(CanCloseAllProperty, value); }
		}
		public ICommand ExitCommand
		{
			get { return (ICommand)GetValue(ExitCommandProperty); }
			set { SetValue(ExitCommandProperty, value); }
		}
		/// <summary>
		/// ExitCommand runs before CanCloseAll is read, so a command that sets CanCloseAll
		/// synchronously decides this same close attempt.
		/// </summary>
		private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ExitCommand != null)
			{
				ExitCommand.Execute(null);
			}
			if (CanCloseAll == false)
			{
				e.Cancel = true;
			}
		}


		public AimExperimentTree()
		{
			InitializeComponent();
			Unloaded += OnControlUnloaded;
		}

		private void OnControlUnloaded(object sender, RoutedEventArgs e)
		{
			if ((Application.Current != null) && (Application.Current.MainWindow != null))
			{
				Application.Current.MainWindow.Closing -= new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
			}
		}
		/// <summary>
		/// Recurses through realized containers only, so items whose container is not generated yet
		/// (null) are skipped together with their children. Every sibling but the last shows its
		/// lines. With three children, for example, the first two get Visible and the third gets
		/// Hidden, so the vertical connector stops at the last entry.
		/// </summary>
		public void CheckConnectionLines(ItemCollection items, ItemContainerGenerator generator)
		{
			TreeViewItem niTreeViewItem = null;

			for (int i = 0; i < items.Count; i++)
			{
				niTreeViewItem = generator.ContainerFromItem(items[i]) as TreeViewItem;

				if (niTreeViewItem != null)
				{
					if (i < items.Count - 1)
					{
						ShowConnectionLines(niTreeViewItem, true);
					}
					else
					{
						ShowConnectionLines(niTreeViewItem, false);
					}

					CheckConnectionLines(niTreeViewItem.Items, niTreeViewItem.ItemContainerGenerator);
				}


			}
		}
		/// <summary>
		/// Runs on every layout pass of the tree, so newly expanded or generated items get their
		/// connector lines set without any further calls.
		/// </summary>
		public void OnLayoutUpdated(object sender, EventArgs e)
		{
			if (tree != null)
			{
				CheckConnectionLines(tree.Items, tree.ItemContainerGenerator);
			}
		}


		public int PreviewMode
		{
			get { return (int)GetValue(PreviewModeProperty); }
			set { SetValue(PreviewModeProperty, value); }
		}
		/// <summary>
		/// Both properties share StyleChanged, so every change is persisted through UpdateStyle.
		/// The callback fires only when the value actually differs, so assigning the default 0 or
		/// true leaves the profile untouched.
		/// </summary>
		public static readonly DependencyProperty PreviewModeProperty = DependencyProperty.Register("PreviewMode", typeof(int), typeof(AimExperimentTree), new UIPropertyMetadata(0, StyleChanged));
		public static readonly DependencyProperty ShowThumbnailsProperty = DependencyProperty.Register("ShowThumbnails", typeof(bool), typeof(AimExperimentTree), new UIPropertyMetadata(true, StyleChanged));

		private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			AimExperimentTree control = (AimExperimentTree)d;
			control.UpdateStyle(e.Property.Name);
		}
		/// <summary>
		/// Clips BlackBorder to the triangle with corners (0,0), (ActualWidth,0) and
		/// (0,ActualHeight), which is the upper-left half of the control. At 200 by 100 the corners
		/// are (0,0), (200,0) and (0,100). The geometry holds absolute sizes, so it is rebuilt on
		/// every resize.
		/// </summary>
		private void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
		{
			Border border = VisualTreeHelperEx.FindVisualChild(this, "BlackBorder") as Border;

			if (border != null)
			{
				PathGeometry path = new PathGeometry();
				PathFigure fig = new PathFigure();

				fig.StartPoint = new Point(0, 0);
				fig.IsClosed = true;

				LineSegment sgm = new LineSegment();
				sgm.Point = new Point(ActualWidth, 0);
				fig.Segments.Add(sgm);

				sgm = new LineSegment();
				sgm.Point = new Point(0, ActualHeight);
				fig.Segments.Add(sgm);

				sgm = new LineSegment();
				sgm.Point = new Point(0, 0);
				fig.Segments.Add(sgm);

				PathGeometry geo = new PathGeometry();
				geo.Figures.Add(fig);

				border.Clip = geo;
			}

			// Then clips the whole control to its own bounds so that children cannot draw outside
			// it.
			UpdateClip();


			UpdateStyle("");

		}

		private void OnControlLoaded(object sender, RoutedEventArgs e)
		{
			// The Closing handler lets this panel veto closing the main window through
			// CanCloseAll. It is removed first, so a panel loaded again (its tool window floated or
			// moved) still runs ExitCommand once per close.
			Application.Current.MainWindow.Closing -= new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
			Application.Current.MainWindow.Closing += new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
			// The profile section is the runtime type's full name, so a derived control keeps its
			// own saved settings.
			string sProfileSection = this.GetType().ToString();

			// Setting these properties fires StyleChanged, which writes a changed value straight
			// back to the same profile keys.
			this.PreviewMode = IxbeRia.App.ObbevikApplication.Current.Profile.GetInt(sProfileSection, "PreviewMode", (int)PreviewModeEnum.ThumbNail);
			this.ShowThumbnails = IxbeRia.App.ObbevikApplication.Current.Profile.GetBool(sProfileSection, "ShowThumbnails", true);

			// Two properties encode three views. ThumbNail mode with thumbnails is the thumbnail
			// view, ThumbNail mode without thumbnails is the text view, and any other mode with
			// thumbnails is the large view. Any other mode without thumbnails leaves every toggle
			// and menu item unchecked.
			if (this.PreviewMode == (int)PreviewModeEnum.ThumbNail)
			{
				if (this.ShowThumbnails == true)
				{
					ThumbNail1.IsChecked = true;
					TextView1.IsChecked = false;
					BigView1.IsChecked = false;

					ThumbNailViewMnItm.IsChecked = true;
					TextViewMnItm.IsChecked = false;
					LargeViewMnItm.IsChecked = false;
				}
				else
				{
					ThumbNail1.IsChecked = false;
					TextView1.IsChecked = true;
					BigView1.IsChecked = false;

					ThumbNailViewMnItm.IsChecked = false;
					TextViewMnItm.IsChecked = true;
					LargeViewMnItm.IsChecked = false;
				}
			}
			else
			{
				if (this.ShowThumbnails == true)
				{
					ThumbNail1.IsChecked = false;
					TextView1.IsChecked = false;
					BigView1.IsChecked = true;

					ThumbNailViewMnItm.IsChecked = false;
					TextViewMnItm.IsChecked = false;
					LargeViewMnItm.IsChecked = true;
				}
				else
				{
					ThumbNail1.IsChecked = false;
					TextView1.IsChecked = false;
					BigView1.IsChecked = false;

					ThumbNailViewMnItm.IsChecked = false;
					TextViewMnItm.IsChecked = false;
					LargeViewMnItm.IsChecked = false;
				}
			}
		}

		/// <summary>
		/// Looks for descendants named SpecialLine and SpecialLine1 below the given item container
		/// and ignores any that are missing. Using Hidden rather than Collapsed keeps the lines'
		/// layout space, so rows do not shift when a sibling becomes the last.
		/// </summary>
		public void ShowConnectionLines(System.Windows.Media.Visual myVisual, bool Visible)
		{
			DependencyObject obj = VisualTreeHelperEx.FindVisualChild(myVisual, "SpecialLine");

			if (obj != null)
			{
				Visibility visibility = (obj as Grid).Visibility;
				Visibility newvisibility = Visible == true ? Visibility.Visible : Visibility.Hidden;

				if (visibility != newvisibility)
				{
					(obj as Grid).Visibility = newvisibility;
				}
			}

			obj = VisualTreeHelperEx.FindVisualChild(myVisual, "SpecialLine1");

			if (obj != null)
			{
				Visibility visibility = (obj as Grid).Visibility;
				Visibility newvisibility = Visible == true ? Visibility.Visible : Visibility.Hidden;

				if (visibility != newvisibility)
				{
					(obj as Grid).Visibility = newvisibility;
				}
			}

		}

		/// <summary>
		/// Dispatches on the changed property's name; any other name, including the empty string
		/// passed on resize, does nothing.
		/// </summary>
		private void UpdateStyle(string Name)
		{
			if (Name == "PreviewMode")
			{
				// Replacing a bound ItemsSource with null and then reattaching the same binding
				// makes the tree drop and regenerate all its item containers, so templates that
				// depend on PreviewMode are applied again. Only a binding is restored; a directly
				// assigned source is left as it is.
				if ((tree != null) && (tree.ItemsSource != null))
				{
					var v = tree.ReadLocalValue(ItemsControl.ItemsSourceProperty);
					if (v is BindingExpression)
					{
						tree.ItemsSource = null;
						BindingOperations.SetBinding(tree, ItemsControl.ItemsSourceProperty, (v as BindingExpression).ParentBinding);
					}
				}

				string sProfileSection = this.GetType().ToString();
				IxbeRia.App.ObbevikApplication.Current.Profile.Set(sProfileSection, "PreviewMode", this.PreviewMode);
			}
			if (Name == "ShowThumbnails")
			{
				string sProfileSection = this.GetType().ToString();
				IxbeRia.App.ObbevikApplication.Current.Profile.Set(sProfileSection, "ShowThumbnails", this.ShowThumbnails);
			}
		}
		public bool ShowThumbnails
		{
			get { return (bool)GetValue(ShowThumbnailsProperty); }
			set { SetValue(ShowThumbnailsProperty, value); }
		}
		/// <summary>
		/// Returns early when width or height is zero, keeping whatever clip was set before instead
		/// of a zero-size rectangle that would hide everything.
		/// </summary>
		private void UpdateClip()
		{
			if ((this.ActualWidth == 0.0) || (this.ActualHeight == 0.0))
				return;
			this.Clip = new RectangleGeometry(
				new Rect(0, 0, this.ActualWidth, this.ActualHeight), 0, 0);
		}

		#region EventHandlers
		/// <summary>
		/// Recomputes the menu checks from the current properties each time the menu loads, since
		/// the click handlers update only the toolbar toggles. Unlike the load logic, any
		/// non-ThumbNail mode shows as Large View whatever ShowThumbnails holds.
		/// </summary>
		private void OnContextMenuLoaded(object sender, EventArgs e)
		{

			if ((PreviewMode == (int)PreviewModeEnum.ThumbNail) && (ShowThumbnails == false))
			{
				ThumbNailViewMnItm.IsChecked = false;
				LargeViewMnItm.IsChecked = false;
				TextViewMnItm.IsChecked = true;
			}
			else if (PreviewMode == (int)PreviewModeEnum.ThumbNail)
			{
				ThumbNailViewMnItm.IsChecked = true;
				LargeViewMnItm.IsChecked = false;
				TextViewMnItm.IsChecked = false;
			}
			else
			{
				ThumbNailViewMnItm.IsChecked = false;
				LargeViewMnItm.IsChecked = true;
				TextViewMnItm.IsChecked = false;
			}
		}
		private void OnBigViewClick(object sender, RoutedEventArgs e)
		{
			BigView1.IsChecked = true;
			ThumbNail1.IsChecked = false;
			TextView1.IsChecked = false;

			PreviewMode = (int)PreviewModeEnum.Big;
			ShowThumbnails = true;
		}

		private void OnThumbNailClick(object sender, RoutedEventArgs e)
		{
			BigView1.IsChecked = false;
			ThumbNail1.IsChecked = true;
			TextView1.IsChecked = false;

			PreviewMode = (int)PreviewModeEnum.ThumbNail;
			ShowThumbnails = true;
		}

		/// <summary>
		/// Text view is stored as ThumbNail mode with thumbnails switched off, not as a mode of its
		/// own.
		/// </summary>
		private void OnTextViewClick(object sender, RoutedEventArgs e)
		{
			BigView1.IsChecked = false;
			ThumbNail1.IsChecked = false;
			TextView1.IsChecked = true;

			PreviewMode = (int)PreviewModeEnum.ThumbNail;
			ShowThumbnails = false;
		}
		#endregion
		/// <summary>
		/// Double-Klick on an Item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseItemDoubleClick(object sender, RoutedEventArgs e)
		{
			// The handler sits on the tree itself, so a double-click anywhere in it, even on empty
			// space, passes the current selection, possibly null, to ListCommand.
			TreeView niTreeView = sender as TreeView;

			if ((ListCommand != null) && (niTreeView != null))
			{
				ListCommand.Execute(niTreeView.SelectedItem);

			}

		}



	}

}

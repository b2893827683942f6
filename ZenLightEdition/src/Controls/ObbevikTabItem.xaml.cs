/*
 * A tab item that picks its brush from the selected and not-selected colours, clips away the strip
 * where the previous tab overlaps it, and fills its content from a resource dictionary on the
 * first selection that finds the entry. Every registered styling property routes changes through
 * StyleChanged into UpdateStyle, which also runs on load and then asks the parent tab control to
 * restyle. UpdateStyle needs the item to sit in a ObbevikTabControl and otherwise does nothing. Fully
 * transparent items swallow left clicks, so the mouse cannot select them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxbeRia.Interface;
using IxbeRia.Utilities;

namespace IxbeRia.Controls
{
  /// <summary>
  /// Tab item with selection colours, overlap clipping and lazily loaded content.
  /// </summary>
  public partial class ObbevikTabItem : TabItem, IObbevikUIObject
  {
    #region dependency properties

    /// <summary>
    /// Every property below except Icon uses StyleChanged, so setting any of them, including the
    /// resource names, reruns UpdateStyle.
    /// </summary>
    public static readonly DependencyProperty SelectedColorProperty =
      DependencyProperty.Register("SelectedColor", typeof(Brush), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty NotSelectedColorProperty =
      DependencyProperty.Register("NotSelectedColor", typeof(Brush), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty CurrentColorProperty =
      DependencyProperty.Register("CurrentColor", typeof(Brush), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty NotSelectedClipGeometryProperty =
      DependencyProperty.Register("NotSelectedClipGeometry", typeof(Geometry), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty CornerSizeProperty =
      DependencyProperty.Register("CornerSize", typeof(double), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty ContentResourceAssemblyProperty =
      DependencyProperty.Register("ContentResourceAssembly", typeof(string), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty ContentResourceTypeProperty =
      DependencyProperty.Register("ContentResourceType", typeof(string), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    public static readonly DependencyProperty ContentResourceObjectProperty =
      DependencyProperty.Register("ContentResourceObject", typeof(string), typeof(ObbevikTabItem), new PropertyMetadata(StyleChanged));

    /// <summary>
    /// Has no change callback, so setting the icon never triggers UpdateStyle.
    /// </summary>
    public static readonly DependencyProperty IconProperty =
      DependencyProperty.RegisterAttached("Icon", typeof(FrameworkElement), typeof(TabItem), new UIPropertyMetadata(null));

    #endregion

    #region private fields

    private string key;
    /// <summary>
    /// Becomes true once resource content has been assigned, so later selections keep that content.
    /// It stays false when the lookup finds nothing, so the lookup is repeated on the next
    /// selection.
    /// </summary>
    private bool ContentResourceLoaded;

    #endregion

    public ObbevikTabItem()
    {
      this.InitializeComponent();
    }

    #region properties

    public FrameworkElement Icon
    {
      get { return (FrameworkElement)GetValue(IconProperty); }
      set { SetValue(IconProperty, value); }
    }

    public Geometry NotSelectedClipGeometry
    {
      get { return (Geometry)GetValue(NotSelectedClipGeometryProperty); }
      set { SetValue(NotSelectedClipGeometryProperty, value); }
    }

    public Brush SelectedColor
    {
      get { return (Brush)GetValue(SelectedColorProperty); }
      set { SetValue(SelectedColorProperty, value); }
    }

    public Brush CurrentColor
    {
      get { return (Brush)GetValue(CurrentColorProperty); }
      set { SetValue(CurrentColorProperty, value); }
    }

    public string ContentResourceAssembly
    {
      get { return (string)GetValue(ContentResourceAssemblyProperty); }
      set { SetValue(ContentResourceAssemblyProperty, value); }
    }

    public string ContentResourceType
    {
      get { return (string)GetValue(ContentResourceTypeProperty); }
      set { SetValue(ContentResourceTypeProperty, value); }
    }

    public string ContentResourceObject
    {
      get { return (string)GetValue(ContentResourceObjectProperty); }
      set { SetValue(ContentResourceObjectProperty, value); }
    }

    public Brush NotSelectedColor
    {
      get { return (Brush)GetValue(NotSelectedColorProperty); }
      set { SetValue(NotSelectedColorProperty, value); }
    }

    public double CornerSize
    {
      get { return (double)GetValue(CornerSizeProperty); }
      set { SetValue(CornerSizeProperty, value); }
    }

    /// <summary>
    /// Uses the logical parent when it is a ObbevikTabControl. Otherwise, when the visual parent is a
    /// TabItem, it uses that item's logical parent if that is a ObbevikTabControl. Every other case
    /// yields null.
    /// </summary>
    public ObbevikTabControl TabControlParent
    {
      get
      {
        if (this.Parent is ObbevikTabControl)
        {
          return this.Parent as ObbevikTabControl;
        }
        if (this.VisualParent is TabItem)
        {
          TabItem parentItem = this.VisualParent as TabItem;
          return parentItem.Parent as ObbevikTabControl;
        }
        return null;
      }
    }

    public string Key
    {
      get { return key; }
      set { key = value; }
    }

    #endregion

    #region style

    /// <summary>
    /// Assigning CurrentColor fires StyleChanged when the brush differs, so this method runs once
    /// more. That second pass assigns the same brush, which raises no change and ends the
    /// recursion. Every path below assigns Clip.
    /// </summary>
    public void UpdateStyle()
    {
      if (TabControlParent == null)
      {
        return;
      }
      UpdateClip();
      // IndexOf gives -1 when the item is not in Items; the index > 0 tests then skip the
      // neighbour lookups.
      int index = TabControlParent.Items.IndexOf(this);
      if (IsSelected)
      {
        CurrentColor = SelectedColor;
      }
      else
      {
        CurrentColor = NotSelectedColor;
      }
      // A selected tab is drawn whole. A fully transparent previous tab draws nothing over this
      // one, so no clip is needed either.
      if (IsSelected || (index > 0 && (TabControlParent.Items[index - 1] as ObbevikTabItem).Opacity == 0))
      {
        this.Clip = null;
        return;
      }
      // Reference comparison: the first item has no left neighbour overlapping it, so it stays
      // unclipped.
      if (this != TabControlParent.Items[0])
      {
        if (NotSelectedClipGeometry != null)
        {
          CombinedGeometry clipGeometry = new CombinedGeometry();
          // Exclude keeps the item's rectangle minus the overlap shape.
          clipGeometry.GeometryCombineMode = GeometryCombineMode.Exclude;
          clipGeometry.Geometry1 = new RectangleGeometry(new Rect(0, 0, this.ActualWidth, this.ActualHeight));
          // The transform is set on a copy, which leaves the property value unchanged; a frozen
          // geometry from a resource could not take a transform.
          Geometry overlapGeometry = NotSelectedClipGeometry.Clone();
          if (overlapGeometry != null)
          {
            // Centres the shape on the overlap line. For example, with TabItemOverlap 10 and a
            // shape 8 wide, it shifts by 10 - 4 = 6, so a shape starting at x 0 then spans 6 to
            // 14.
            overlapGeometry.Transform = new TranslateTransform(TabControlParent.TabItemOverlap - overlapGeometry.Bounds.Width / 2, 0);
          }
          clipGeometry.Geometry2 = overlapGeometry;
          this.Clip = clipGeometry;
        }
        else
        {
          this.Clip = null;
        }
      }
      else
      {
        this.Clip = null;
      }
    }

    /// <summary>
    /// Clears the clip only when the previous item is Hidden; Collapsed does not count, and this
    /// method never sets a clip.
    /// </summary>
    private void UpdateClip()
    {
      if (TabControlParent != null)
      {
        int index = TabControlParent.Items.IndexOf(this);
        if (index > 0)
        {
          ObbevikTabItem previousItem = TabControlParent.Items[index - 1] as ObbevikTabItem;
          if (previousItem.Visibility == Visibility.Hidden)
          {
            this.Clip = null;
          }
        }
      }
    }

    /// <summary>
    /// Shared callback for all registered styling properties; the cast holds because each one is
    /// registered with ObbevikTabItem as owner.
    /// </summary>
    private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ObbevikTabItem)d).UpdateStyle();
    }

    #endregion

    #region event handlers

    /// <summary>
    /// Restyles this item once it sits in the tree with a parent, then restyles the parent so
    /// sibling-dependent styling is refreshed.
    /// </summary>
    private void OnTabItemLoaded(object sender, RoutedEventArgs e)
    {
      UpdateStyle();
      if (TabControlParent != null)
      {
        TabControlParent.UpdateStyle();
      }
    }

    /// <summary>
    /// Focusing the item, for example by keyboard, selects it, which leads to OnSelected.
    /// </summary>
    private void OnGotFocus(object sender, RoutedEventArgs e)
    {
      IsSelected = true;
    }

    /// <summary>
    /// Event-handler form of the opacity check in OnMouseLeftButtonDown: presses on a fully
    /// transparent item are marked handled.
    /// </summary>
    private void LeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (this.Opacity == 0)
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// The font is 40% of the height, converted from points to device-independent pixels by 96/72.
    /// For example, a height of 30 gives 30 * 0.4 * 96 / 72 = 16.
    /// </summary>
    private void OnSizeChanged(object sender, RoutedEventArgs e)
    {
      this.FontSize = this.ActualHeight * 0.4 * 96 / 72;
    }

    #endregion

    #region overrides

    /// <summary>
    /// Returning before the base call keeps TabItem from handling the press, which would select the
    /// item.
    /// </summary>
    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
      if (this.Opacity == 0)
      {
        e.Handled = true;
        return;
      }
      base.OnMouseLeftButtonDown(e);
    }

    /// <summary>
    /// Setting CurrentColor can fire StyleChanged, which recomputes the clip with IsSelected
    /// already true. The three resource names are then used to get an object from
    /// Helpers.ObjectFromString, which is read as a ResourceDictionary. The entry keyed by
    /// ContentResourceObject becomes the content.
    /// </summary>
    protected override void OnSelected(RoutedEventArgs e)
    {
      base.OnSelected(e);
      CurrentColor = SelectedColor;
      if (!ContentResourceLoaded && ContentResourceType != null && ContentResourceAssembly != null && ContentResourceObject != null)
      {
        object resource = Helpers.ObjectFromString(ContentResourceAssembly, ContentResourceType);
        object content = (resource as ResourceDictionary)[ContentResourceObject];
        if (content != null)
        {
          this.Content = content;
          ContentResourceLoaded = true;
        }
      }
    }

    /// <summary>
    /// As in OnSelected, the new brush can rerun UpdateStyle, which now sees IsSelected false and
    /// restores the overlap clip.
    /// </summary>
    protected override void OnUnselected(RoutedEventArgs e)
    {
      base.OnUnselected(e);
      CurrentColor = NotSelectedColor;
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);
    }

    #endregion
  }
}

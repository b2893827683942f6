/*
 * Lets an unnamed items control borrow its items from a companion control named LaserLinesDummy in
 * the same tree. Any property change makes the unnamed control climb to its second TreeViewItem
 * ancestor and copy the ItemsSource of each LaserLinesDummy below it. When any instance's items
 * change, it searches below its nearest TreeViewItem for unnamed instances and makes them fetch
 * again. That is how a change to the dummy's items reaches the displaying controls.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
	public class LaserLinesItemsControl : ItemsControl
	{
  	/// <summary>
  	/// All seven properties share one callback that ignores which value changed. Their values are
  	/// not read here; setting any of them only starts a new fetch.
  	/// </summary>
  	public static readonly DependencyProperty LaserLinesProperty = DependencyProperty.Register("LaserLines", typeof(LaserLineList), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));


    [Bindable(true)]
    public LaserLineList LaserLines
    {
      get
      {
        return (LaserLineList)GetValue(LaserLinesProperty);
      }
      set
      {
        SetValue(LaserLinesProperty, value);
      }
    }

    public static readonly DependencyProperty MinWaveLengthProperty = DependencyProperty.Register("MinWaveLength", typeof(double), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MaxWaveLengthProperty = DependencyProperty.Register("MaxWaveLength", typeof(double), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty CenterWaveLengthProperty = DependencyProperty.Register("CenterWaveLength", typeof(double), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty BandWidthProperty = DependencyProperty.Register("BandWidth", typeof(double), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MinPixelProperty = DependencyProperty.Register("MinPixel", typeof(double), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MaxPixelProperty = DependencyProperty.Register("MaxPixel", typeof(double), typeof(LaserLinesItemsControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

    public double CenterWaveLength
    {
      get { return (double)GetValue(CenterWaveLengthProperty); }
      set { SetValue(CenterWaveLengthProperty, value); }
    }

    public double BandWidth
    {
      get { return (double)GetValue(BandWidthProperty); }
      set { SetValue(BandWidthProperty, value); }
    }

    public double MinWaveLength
    {
      get { return (double)GetValue(MinWaveLengthProperty); }
      set { SetValue(MinWaveLengthProperty, value); }
    }
    public double MaxWaveLength
    {
      get { return (double)GetValue(MaxWaveLengthProperty); }
      set { SetValue(MaxWaveLengthProperty, value); }
    }

    public double MinPixel
    {
      get { return (double)GetValue(MinPixelProperty); }
      set { SetValue(MinPixelProperty, value); }
    }
    public double MaxPixel
    {
      get { return (double)GetValue(MaxPixelProperty); }
      set { SetValue(MaxPixelProperty, value); }
    }
    private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((LaserLinesItemsControl)d).UpdateStyle(e.Property.Name);
    }

    private void UpdateStyle(string Name)
    {
      GetLaserLinesFromParent();
    }

    private void GetLaserLinesFromParent()
    {
      // Only unnamed controls fetch, so a named LaserLinesDummy stays the source and never copies
      // items into itself.
      if (this.Name == "")
      {
        DependencyObject o = this;

        while (o != null)
        {
          o = VisualTreeHelper.GetParent(o);
          if (o is TreeViewItem)
          {
            break;
          }

        }


        // Continues past the nearest TreeViewItem to the next one up, so the search covers sibling
        // items under a common parent item. With fewer than two such ancestors, o ends null and
        // nothing is copied.
        while (o != null)
        {
          o = VisualTreeHelper.GetParent(o);
          if (o is TreeViewItem)
          {
            break;
          }

        }
        if (o != null)
        {
          EnumVisual(o as Visual);
        }
      }
    }
    private Visual GetTreeViewItemParent()
    {
      DependencyObject o = this;

      while (o != null)
      {
        o = VisualTreeHelper.GetParent(o);
        if (o is TreeViewItem)
        {
          break;
        }

      }

      if (o != null)
      {
        return o as Visual;
      }
      return null;
    }
    /// <summary>
    /// Walks the whole subtree without stopping, so when several LaserLinesDummy controls exist,
    /// the last one visited supplies ItemsSource.
    /// </summary>
    public void EnumVisual(Visual myVisual)
    {
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++)
      {
        Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
        if (childVisual is LaserLinesItemsControl && (childVisual as LaserLinesItemsControl).Name == "LaserLinesDummy")
        {
          this.ItemsSource = (childVisual as LaserLinesItemsControl).ItemsSource;
        }
        EnumVisual(childVisual);
      }
    }
    /// <summary>
    /// A match is not searched further below. Siblings after a matching child and other branches
    /// higher up are still searched. A null start, when no TreeViewItem ancestor exists, does
    /// nothing.
    /// </summary>
    public void EnumVisual1(Visual myVisual, NotifyCollectionChangedEventArgs e)
    {
      if (myVisual == null)
      {
        return;
      }
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++)
      {
        Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
        if (childVisual is LaserLinesItemsControl && (childVisual as LaserLinesItemsControl).Name == "")
        {
          (childVisual as LaserLinesItemsControl).GetLaserLinesFromParent();
          continue;
        }
        EnumVisual1(childVisual, e);
      }
    }
    /// <summary>
    /// Searches from the nearest TreeViewItem only, one level lower than the fetch climbs. A change
    /// in the dummy's items therefore reaches the unnamed controls inside that same item.
    /// </summary>
    protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
    {
      Visual o = GetTreeViewItemParent();
      EnumVisual1(o, e);
    }
  }
}

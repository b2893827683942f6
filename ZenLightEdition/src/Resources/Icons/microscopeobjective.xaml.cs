/*
 * Draws an objective icon that scales as a Viewbox and exposes three label strings and three
 * brushes as dependency properties, so each objective instance can set, style or bind its own
 * values. Every property has a default, so an icon placed with nothing set still shows complete
 * labels and colours.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MicroscopeObjective.xaml
  /// </summary>
  public partial class MicroscopeObjective : Viewbox
  {
    #region Public Dependency Properties

    /// <summary>
    /// CLR wrapper over Text1Property. Bindings and styles write the dependency property directly,
    /// so logic added to these accessors would not run for them.
    /// </summary>
    public string Text1
    {
      get { return (string)GetValue(Text1Property); }
      set { SetValue(Text1Property, value); }
    }

    public string Text2
    {
      get { return (string)GetValue(Text2Property); }
      set { SetValue(Text2Property, value); }
    }

    public string Text3
    {
      get { return (string)GetValue(Text3Property); }
      set { SetValue(Text3Property, value); }
    }

    /// <summary>
    /// Typed as Brush, so gradients and other brushes are accepted as well as solid colours.
    /// </summary>
    public Brush MagnificationColor
    {
      get { return (Brush)GetValue(MagnificationColorProperty); }
      set { SetValue(MagnificationColorProperty, value); }
    }

    public Brush ImmersionTypeColor
    {
      get { return (Brush)GetValue(ImmersionTypeColorProperty); }
      set { SetValue(ImmersionTypeColorProperty, value); }
    }

    public Brush ContrastMethodColor
    {
      get { return (Brush)GetValue(ContrastMethodColorProperty); }
      set { SetValue(ContrastMethodColorProperty, value); }
    }

    /// <summary>
    /// With nothing set, Text1 is "Ph3", Text2 is "40x" and Text3 is "Ph1".
    /// </summary>
    public static readonly DependencyProperty Text1Property = DependencyProperty.Register("Text1", typeof(string), typeof(MicroscopeObjective), new UIPropertyMetadata("Ph3"));

    public static readonly DependencyProperty Text2Property = DependencyProperty.Register("Text2", typeof(string), typeof(MicroscopeObjective), new UIPropertyMetadata("40x"));

    public static readonly DependencyProperty Text3Property = DependencyProperty.Register("Text3", typeof(string), typeof(MicroscopeObjective), new UIPropertyMetadata("Ph1"));

    /// <summary>
    /// The defaults are the shared, frozen Brushes.Blue and Brushes.Red. ImmersionTypeColor and
    /// ContrastMethodColor both start red until one of them is set.
    /// </summary>
    public static readonly DependencyProperty MagnificationColorProperty = DependencyProperty.Register("MagnificationColor", typeof(Brush), typeof(MicroscopeObjective), new UIPropertyMetadata(Brushes.Blue));

    public static readonly DependencyProperty ImmersionTypeColorProperty = DependencyProperty.Register("ImmersionTypeColor", typeof(Brush), typeof(MicroscopeObjective), new UIPropertyMetadata(Brushes.Red));

    public static readonly DependencyProperty ContrastMethodColorProperty = DependencyProperty.Register("ContrastMethodColor", typeof(Brush), typeof(MicroscopeObjective), new UIPropertyMetadata(Brushes.Red));
    #endregion

    #region Constructor
    public MicroscopeObjective()
    {
      // Static registrations have already run by this point, so the defaults are in effect when
      // the markup loads.
      InitializeComponent();
    }
    #endregion
  }
}

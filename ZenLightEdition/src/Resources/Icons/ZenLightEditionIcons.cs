/*
 * Code-behind for vector icon controls whose shapes come from matching XAML markup; each
 * constructor calls InitializeComponent to build that markup into the instance. Channel also
 * exposes a ChannelColor brush as a dependency property so it can be set by binding or style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Channel thumbnail
  /// </summary>
  public partial class Channel : Viewbox
  {
    #region Fields

    /// <summary>
    /// StyleChanged is registered as the change callback, so every new value on any Channel is
    /// routed to that instance; no default is given, so the brush starts null.
    /// </summary>
    public static readonly DependencyProperty ChannelColorProperty =
                DependencyProperty.Register("ChannelColor", typeof(Brush),
                typeof(Channel), new UIPropertyMetadata(StyleChanged));

    #endregion Fields

    #region ctor

    public Channel()
    {
      InitializeComponent();
    }
    #endregion ctor

    #region Properties

    public Brush ChannelColor
    {
      get
      {
        return (Brush)GetValue(ChannelColorProperty);
      }
      set
      {
        SetValue(ChannelColorProperty, value);
      }
    }
    #endregion Properties

    #region Methods

    /// <summary>
    /// Static callback required by the metadata; it casts the sender back to Channel and passes the
    /// property name so one method can handle several properties.
    /// </summary>
    static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((Channel)d).UpdateStyle(e.Property.Name);
    }

    void UpdateStyle(string Name)
    {
    }

    #endregion Methods
  }
}


namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// PathOfLight  (left mirror) thumbnail
  /// </summary>
  public partial class PathofLightMirrorLeft : System.Windows.Controls.UserControl
  {
    /// <summary>
    /// As in the other path-of-light icons, the constructor only loads the XAML.
    /// </summary>
    public PathofLightMirrorLeft()
    {
      InitializeComponent();
    }
  }
}

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// PathOfLight magnification lense thumbnail
  /// </summary>
  public partial class PathofLightMagnificationLense : System.Windows.Controls.ContentControl
  {
    public PathofLightMagnificationLense()
    {
      InitializeComponent();
    }
  }
}

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// PathOfLight filter wheel thumbnail
  /// </summary>
  public partial class PathofLightFilterWE : System.Windows.Controls.UserControl
  {
    public PathofLightFilterWE()
    {
      InitializeComponent();
    }
  }
}

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// PathOfLight ApoTome thumbnail
  /// </summary>
  public partial class PathofLightApoTome : System.Windows.Controls.UserControl
  {
    public PathofLightApoTome()
    {
      InitializeComponent();
    }
  }
}

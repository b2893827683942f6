/*
 * A content control that holds an objective icon's settings as dependency properties: an inverted
 * flag, three text values and three brushes for magnification, immersion type and contrast method.
 * Each wrapper property only reads or writes its registered value, so the markup and any bindings
 * see every change through the property system.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.PathOfLightObjective.xaml
    /// </summary>
    public partial class PathOfLightObjective : ContentControl, IComponentConnector
    {
        /// <summary>
        /// This loads the markup. The dependency properties are static fields, so they are
        /// registered before any instance exists.
        /// </summary>
        public PathOfLightObjective()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default is false. Nothing in this class reads it, so any effect comes from the
        /// markup or from a style bound to it.
        /// </summary>
        public static readonly DependencyProperty InvertedProperty = DependencyProperty.Register(
            "Inverted", typeof(bool), typeof(PathOfLightObjective), new UIPropertyMetadata(false));

        public bool Inverted
        {
            get { return (bool)this.GetValue(InvertedProperty); }
            set { this.SetValue(InvertedProperty, value); }
        }

        /// <summary>
        /// Text1 to Text3 start as null because their metadata sets no default.
        /// </summary>
        public static readonly DependencyProperty Text1Property = DependencyProperty.Register(
            "Text1", typeof(string), typeof(PathOfLightObjective), new UIPropertyMetadata());

        public string Text1
        {
            get { return (string)this.GetValue(Text1Property); }
            set { this.SetValue(Text1Property, value); }
        }


        public static readonly DependencyProperty Text2Property = DependencyProperty.Register(
           "Text2", typeof(string), typeof(PathOfLightObjective), new UIPropertyMetadata());

        public string Text2
        {
            get { return (string)this.GetValue(Text2Property); }
            set { this.SetValue(Text2Property, value); }
        }


        public static readonly DependencyProperty Text3Property = DependencyProperty.Register(
            "Text3", typeof(string), typeof(PathOfLightObjective), new UIPropertyMetadata());

        public string Text3
        {
            get { return (string)this.GetValue(Text3Property); }
            set { this.SetValue(Text3Property, value); }
        }


        /// <summary>
        /// MagnificationColor and ImmersionTypeColor both default to a transparent brush, so an
        /// unset colour draws nothing.
        /// </summary>
        public static readonly DependencyProperty MagnificationColorProperty = DependencyProperty.Register(
            "MagnificationColor", typeof(Brush), typeof(PathOfLightObjective), new UIPropertyMetadata(Brushes.Transparent));

        public Brush MagnificationColor
        {
            get { return (Brush)this.GetValue(MagnificationColorProperty); }
            set { this.SetValue(MagnificationColorProperty, value); }
        }

        public static readonly DependencyProperty ImmersionTypeColorProperty = DependencyProperty.Register(
            "ImmersionTypeColor", typeof(Brush), typeof(PathOfLightObjective), new UIPropertyMetadata(Brushes.Transparent));

        public Brush ImmersionTypeColor
        {
            get { return (Brush)this.GetValue(ImmersionTypeColorProperty); }
            set { this.SetValue(ImmersionTypeColorProperty, value); }
        }

        /// <summary>
        /// Unlike the other two brushes, this one defaults to red, so it shows red until a caller
        /// sets another brush.
        /// </summary>
        public static readonly DependencyProperty ContrastMethodColorProperty = DependencyProperty.Register(
            "ContrastMethodColor", typeof(Brush), typeof(PathOfLightObjective), new UIPropertyMetadata(Brushes.Red));

        public Brush ContrastMethodColor
        {
            get { return (Brush)this.GetValue(ContrastMethodColorProperty); }
            set { this.SetValue(ContrastMethodColorProperty, value); }
        }
    }
}

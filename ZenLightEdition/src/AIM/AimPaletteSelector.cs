/*
 * Provides a button that carries a set of palettes, the chosen palette brush, its index and the
 * swatch size as dependency properties that markup and callers can bind to. The wrapper properties
 * only read and write those registered values. The click handler stops clicks that come from a
 * combo box from travelling on as this button's click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Markup;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for IxbeRia.AimPaletteSelector.xaml
    /// </summary>
    public partial class AimPaletteSelector : ButtonBase, IComponentConnector
    {
        /// <summary>
        ///     Palettes Resource
        /// </summary>
        public static readonly DependencyProperty PalettesProperty =
            DependencyProperty.Register("Palettes", typeof(DataItems), 
                typeof(AimPaletteSelector), new UIPropertyMetadata());

        /// <summary>
        ///     Selected Palette
        /// </summary>
        public static readonly DependencyProperty PaletteProperty = 
            DependencyProperty.Register("Palette", typeof(Brush), 
                typeof(AimPaletteSelector), new UIPropertyMetadata());

        /// <summary>
        ///     SelectedIndex of Listbox
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), 
                typeof(AimPaletteSelector), new UIPropertyMetadata(-1));


        /// <summary>
        ///     PaletteHeight
        /// </summary>
        public static readonly DependencyProperty PaletteHeightProperty =
            DependencyProperty.Register("PaletteHeight", typeof(int),
                typeof(AimPaletteSelector), new UIPropertyMetadata(8));


        /// <summary>
        ///     PaletteWidth
        /// </summary>
        public static readonly DependencyProperty PaletteWidthProperty =
            DependencyProperty.Register("PaletteWidth", typeof(int),
                typeof(AimPaletteSelector), new UIPropertyMetadata(50));

        /// <summary>
        /// InitializeComponent loads the markup that wires OnClicked to Click, so without it the
        /// combo-box filter never runs.
        /// </summary>
        public AimPaletteSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This property has no default, so it stays null until it is set or bound.
        /// </summary>
        public DataItems Palettes
        {
            get { return (DataItems)GetValue(PalettesProperty); }
            set { SetValue(PalettesProperty, value); }
        }

        /// <summary>
        /// This class never derives it from SelectedIndex or Palettes, so the two are kept in step
        /// elsewhere, if at all.
        /// </summary>
        public Brush Palette
        {
            get { return (Brush)GetValue(PaletteProperty); }
            set { SetValue(PaletteProperty, value); }
        }

        /// <summary>
        /// The default is -1, the usual value for no selection in a list.
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// The default is 50, and PaletteHeight defaults to 8, so an unset swatch is 50 by 8.
        /// </summary>
        public int PaletteWidth
        {
            get { return (int)GetValue(PaletteWidthProperty); }
            set { SetValue(PaletteWidthProperty, value); }
        }

        public int PaletteHeight
        {
            get { return (int)GetValue(PaletteHeightProperty); }
            set { SetValue(PaletteHeightProperty, value); }
        }

        /// <summary>
        /// Bugfix. Combobox is in an button and must be handled before clicked on button.
        /// </summary>
        private void OnClicked(object o, RoutedEventArgs e)
        {
            // Source is the element the routed Click came from. Marking it handled makes handlers
            // that ignore handled events skip it, so a combo-box action is not also a press of
            // this button.
            if (e.Source is ComboBox)
            {
                e.Handled = true;
            }
        }
    }
}

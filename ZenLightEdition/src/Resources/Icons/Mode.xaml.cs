/*
 * Icon derived from Viewbox, so its XAML drawing scales to the space it is given; the constructor
 * only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for Mode.xaml
   /// </summary>
   public partial class Mode : Viewbox
   {
      #region public Constructors
      /// <summary>
      /// Creates a new <see cref="Mode"/>.
      /// </summary>
      public Mode()
      {
         InitializeComponent();
      }
      #endregion
   }
}

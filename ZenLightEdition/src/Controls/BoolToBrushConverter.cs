/*
 * Maps a bound bool to one of two brushes set as properties, so a binding can show active and
 * inactive states in different colours.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace IxbeRia.Controls
{

   // Conversion of a boolean value to a context sensitive value.  One use is for an output 
   // to have a different color when it it active or inactive.  

   public class BoolToBrushConverter : IValueConverter
   {
      private Brush trueBrush;  // Brush used for true text on screen.
      /// <summary>
      /// Brush returned for false; both brushes stay null until they are set.
      /// </summary>
      private Brush falseBrush;

      public object Convert(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
      {
         // Convert from bool to brush
         bool boolValue = (bool)value;
         // The cast throws for a null or non-bool value, so the bound value must be a bool.
         if (boolValue)
         {
            return TrueBrush;
         } else
         {
            return FalseBrush;
         }
      }

      public object ConvertBack(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
      {
         // Returns the incoming value unchanged; no mapping from brush back to bool is done.
         return value;
      }

      public Brush TrueBrush
      {
         get
         {
            return trueBrush;
         }
         set
         {
            trueBrush = value;
         }
      }

      public Brush FalseBrush
      {
         get
         {
            return falseBrush;
         }
         set
         {
            falseBrush = value;
         }
      }
   }
}

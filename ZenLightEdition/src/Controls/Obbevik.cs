namespace IxbeRia.Controls
{
   /// <summary>Attribute to indicate whether a given control that imposes an interaction</summary>
   public class ObbevikSupportsAdvancedModeAttribute : System.Attribute
   {
      /// <summary> Indicates if the control supports the Advanced Mode</summary>
      public readonly bool Does;
      /// <summary>Constructor</summary>
      public ObbevikSupportsAdvancedModeAttribute(bool does) { this.Does = does; }
   }
}

namespace IxbeRia.Controls
{
   /// <summary>Attribute to indicate whether a given control that imposes an interaction</summary>
   public class ObbevikSupportsEnabledAttribute : System.Attribute
   {
      /// <summary> Indicates if the control supports the Enabled state</summary>
      public readonly bool Does;
      /// <summary>Constructor</summary>
      public ObbevikSupportsEnabledAttribute(bool does) { this.Does = does; }
   }
}

namespace IxbeRia.Controls
{
   /// <summary>Attribute to indicate whether a given control that imposes an interaction</summary>
   public class ObbevikSupportsInfoAttribute : System.Attribute
   {
      /// <summary> Indicates if the control supports Info</summary>
      public readonly bool Does;
      /// <summary>Constructor</summary>
      public ObbevikSupportsInfoAttribute(bool does) { this.Does = does; }
   }
}

namespace IxbeRia.Controls
{
   /// <summary>Attribute to indicate whether a given control that imposes an interaction</summary>
   public class ObbevikIconAttribute : System.Attribute
   {
      /// <summary> ICON type</summary>
      public readonly System.Type Icon;
      /// <summary>Constructor</summary>
      public ObbevikIconAttribute(System.Type icon) { this.Icon = icon; }
   }
}

namespace IxbeRia.Controls
{
    /// <summary>Attribute to indicate whether a given control that imposes an interaction</summary>
    public class ObbevikSupportsContextHelpAttribute : System.Attribute
    {
        /// <summary> Indicates if the control supports Context Help</summary>
        public readonly bool Does;
        /// <summary>Constructor</summary>
        public ObbevikSupportsContextHelpAttribute(bool does) { this.Does = does; }
    }
}

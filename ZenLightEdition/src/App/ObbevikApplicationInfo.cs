/*
 * Collects facts about the process's entry assembly into an observable list of DataHolder rows,
 * each with a Key and Data, which can be shown as a list. Each row is also exposed again as a
 * typed property. The constructor fills the list once, and the properties search it through the
 * private string indexer, so they return null for any row that was never added.
 */
using System;
using System.Reflection;
using System.Collections.ObjectModel;
using IxbeRia.Common;

namespace IxbeRia.App
{
   /// <summary>
   /// Contains information regarding the Zen Light Edition application.
   /// </summary>
   public class ObbevikApplicationInfo : ObservableCollection<DataHolder>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ObbevikApplicationInfo"/> class.
      /// </summary>
      public ObbevikApplicationInfo()
      {
         // GetEntryAssembly returns null in some hosts, for example when the process was started
         // from unmanaged code; then the list stays empty and every property returns null.
         Assembly assembly = Assembly.GetEntryAssembly();
         if (assembly == null) { return; }
         // Path, Name and Version are always the first three rows; Version is stored as a Version
         // object, not a string.
         Add(new DataHolder("Path", assembly.Location));
         Add(new DataHolder("Name", assembly.ManifestModule.Name));
         Add(new DataHolder("Version", assembly.GetName().Version));
         Type type;
         // Attribute rows follow in the order GetCustomAttributes returns them; attributes of any
         // other type are skipped.
         foreach (Attribute attribute in assembly.GetCustomAttributes(false))
         {
            type = attribute.GetType();
            // The exact type is compared, so a class derived from one of these attributes is not
            // recognised; continue moves on once a row is added.
            if (type == typeof(AssemblyTitleAttribute))
            {
               Add(new DataHolder("Title", ((AssemblyTitleAttribute)attribute).Title));
               continue;
            }
            if (type == typeof(AssemblyDescriptionAttribute))
            {
               Add(new DataHolder("Description", ((AssemblyDescriptionAttribute)attribute).Description));
               continue;
            }
            if (type == typeof(AssemblyConfigurationAttribute))
            {
               Add(new DataHolder("Configuration", ((AssemblyConfigurationAttribute)attribute).Configuration));
               continue;
            }
            if (type == typeof(AssemblyCompanyAttribute))
            {
               Add(new DataHolder("Company", ((AssemblyCompanyAttribute)attribute).Company));
               continue;
            }
            if (type == typeof(AssemblyProductAttribute))
            {
               Add(new DataHolder("Product", ((AssemblyProductAttribute)attribute).Product));
               continue;
            }
            if (type == typeof(AssemblyCopyrightAttribute))
            {
               Add(new DataHolder("Copyright", ((AssemblyCopyrightAttribute)attribute).Copyright));
               continue;
            }
            if (type == typeof(AssemblyTrademarkAttribute))
            {
               Add(new DataHolder("Trademark", ((AssemblyTrademarkAttribute)attribute).Trademark));
               continue;
            }
            if (type == typeof(AssemblyCultureAttribute))
            {
               Add(new DataHolder("Culture", ((AssemblyCultureAttribute)attribute).Culture));
               continue;
            }
         }
      }

      /// <summary>
      /// Returns the Data of the first row whose Key equals index exactly, or null if there is no
      /// such row, using a linear scan over the rows. The public properties below cast the result
      /// with as, so a row holding a different type reads as null.
      /// </summary>
      private object this[string index]
      {
         get
         {
            object value = null;
            foreach (object obj in this)
            {
               DataHolder holder = obj as DataHolder;
               if (holder != null && (holder.Key == index))
               {
                  value = holder.Data;
                  break;
               }
            }
            return value;
         }
      }

      /// <summary>
      /// Gets the path.
      /// </summary>
      /// <value>The path.</value>
      public string Path { get { return this["Path"] as string; } }
      /// <summary>
      /// Gets the name.
      /// </summary>
      /// <value>The name.</value>
      public string Name { get { return this["Name"] as string; } }
      /// <summary>
      /// Gets the title.
      /// </summary>
      /// <value>The title.</value>
      public string Title { get { return this["Title"] as string; } }
      /// <summary>
      /// Gets the description.
      /// </summary>
      /// <value>The description.</value>
      public string Description { get { return this["Description"] as string; } }
      /// <summary>
      /// Gets the configuration.
      /// </summary>
      /// <value>The configuration.</value>
      public string Configuration { get { return this["Configuration"] as string; } }
      /// <summary>
      /// Gets the company.
      /// </summary>
      /// <value>The company.</value>
      public string Company { get { return this["Company"] as string; } }
      /// <summary>
      /// Gets the product.
      /// </summary>
      /// <value>The product.</value>
      public string Product { get { return this["Product"] as string; } }
      /// <summary>
      /// Gets the version.
      /// </summary>
      /// <value>The version.</value>
      public Version Version { get { return this["Version"] as Version; } }
      /// <summary>
      /// Gets the copyright.
      /// </summary>
      /// <value>The copyright.</value>
      public string Copyright { get { return this["Copyright"] as string; } }
      /// <summary>
      /// Gets the trademark.
      /// </summary>
      /// <value>The trademark.</value>
      public string Trademark { get { return this["Trademark"] as string; } }
      /// <summary>
      /// Gets the culture.
      /// </summary>
      /// <value>The culture.</value>
      public string Culture { get { return this["Culture"] as string; } }

   }
}

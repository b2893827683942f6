/*
 * Finds the types in IxbeRia*.dll files of a directory that carry one of four marker
 * attributes and caches the findings as XML, one entry per assembly name with its module version
 * id. AssemblyAttributeReflector owns that cache: Initialize sets the paths, then the first Get...
 * call runs ParseAssemblys, which loads the saved XML, reflects only assemblies whose module id
 * changed, drops entries whose file is gone and marks itself done. Each Get... method flattens one
 * attribute list across assemblies into a TypesCollection keyed by type name;
 * SaveAssemblyAttributes writes the cache back and InstanceFromTypeInformation creates an object
 * from an entry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

using IxbeRia.Utilities;
using IxbeRia.Attributes;

using IxbeRia.App;
using IxbeRia.UI.Configuration;


namespace IxbeRia.App
{
    /// <summary>
    /// Class contain all information about a class
    /// </summary>
    [Serializable]
    public class AssemblyAttributeInformation
    {
        /// <summary>
        /// Holds the assembly's simple name from its manifest, not a path; it keys
        /// AssemblyAttributeInformationCollection and is turned back into a file name by appending
        /// ".dll" when pruning.
        /// </summary>
        private string assemblyfileName;
        /// <summary>
        /// The filename of the assembly
        /// </summary>
        [XmlAttribute]
        public string AssemblyfileName
        {
            get { return assemblyfileName; }
            set { assemblyfileName = value; }
        }

        /// <summary>
        /// Holds the manifest module's ModuleVersionId, which changes whenever the module is
        /// rebuilt; ParseAssemblys compares it to decide whether a cached entry is still current.
        /// </summary>
        private Guid guid;
        /// <summary>
        /// The Version the assembly
        /// </summary>
        public Guid Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// The four lists start empty rather than null, so ParseAssemblys can add to a new entry
        /// without checks.
        /// </summary>
        private TypesCollection documentAttributesCollection = new TypesCollection();
        /// <summary>
        /// The DocumentAttribute collection
        /// </summary>
        public TypesCollection DocumentAttributes
        {
            get { return documentAttributesCollection; }
            set { documentAttributesCollection = value; }
        }
        
        private TypesCollection dataContextEntryAttributesCollection = new TypesCollection();
        /// <summary>
        /// The DataContextEntryAttribute collection
        /// </summary>
        public TypesCollection DataContextEntryAttributes
        {
            get { return dataContextEntryAttributesCollection; }
            set { dataContextEntryAttributesCollection = value; }
        }

        private TypesCollection supportsAdvancedModeAttributesCollection = new TypesCollection();
        /// <summary>
        /// The SupportsAdvancedModeAttribute collection
        /// </summary>
        public TypesCollection SupportsAdvancedModeAttributes
        {
            get { return supportsAdvancedModeAttributesCollection; }
            set { supportsAdvancedModeAttributesCollection = value; }
        }

        private TypesCollection supportsUsedAttributesCollection = new TypesCollection();
        /// <summary>
        /// The SupportsUsedAttribute collection
        /// </summary>
        public TypesCollection SupportsUsedAttributes
        {
            get { return supportsUsedAttributesCollection; }
            set { supportsUsedAttributesCollection = value; }
        }


        public AssemblyAttributeInformation()
        {
        }

        public AssemblyAttributeInformation(string assemblyfileName, Guid guid)
        {
            this.assemblyfileName = assemblyfileName;
            this.guid = guid;
        }
    }

    /// <summary>
    /// Collection of AssemblyAttrubuteInformation
    /// </summary>
    public class AssemblyAttributeInformationCollection : KeyedCollection<string, AssemblyAttributeInformation>
    {
        /// <summary>
        /// Keys by assembly name, so at most one entry per name; adding a second with the same name
        /// throws ArgumentException, which is why ParseAssemblys removes a stale entry before
        /// adding its replacement.
        /// </summary>
        protected override string GetKeyForItem(AssemblyAttributeInformation item)
        {
            return item.AssemblyfileName;
        }
    }

    /// <summary>
    /// Information about an attributed type to store
    /// </summary>
    [Serializable]
    public class TypeInformation
    {
        /// <summary>
        /// Holds the attribute payload handed to one of the two constructors, either a bool or a
        /// string.
        /// </summary>
        private object value;
        /// <summary>
        /// The object value
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The string represanatation of the value
        /// </summary>
        public string StringValue
        {
            // The setter stores the string itself unless Value already holds a bool, which it
            // keeps.
            get { return ObbevikConverters.ObjectToString(this.value,""); }
            set { if (!(this.value is bool)) this.value = value; }
        }

        /// <summary>
        /// Holds System.Type.ToString() of the attributed type, its namespace-qualified name; this
        /// is also the TypesCollection key and the type name given to Activator.CreateInstance.
        /// </summary>
        private string type;
        /// <summary>
        /// The name of the type
        /// </summary>
        [XmlAttribute]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Holds the owning entry's assembly name, which InstanceFromTypeInformation passes as the
        /// assembly to load.
        /// </summary>
        private string assembly;
        /// <summary>
        /// The name of the assembly the type is containd in
        /// </summary>
        public string Assembly
        {
            get { return assembly; }
            set { assembly = value; }
        }

        public TypeInformation()
        {}
        
        public TypeInformation( bool value, System.Type type, string assembly)
        {
            this.value = value;
            this.type = type.ToString();
            this.assembly = assembly;
        }
        public TypeInformation( string value, System.Type type, string assembly)
        {
            this.value = value;
            this.type = type.ToString();
            this.assembly = assembly;
        }
    }

    /// <summary>
    /// Collection of type information
    /// </summary>
    public class TypesCollection : KeyedCollection<string, TypeInformation>
    {
        /// <summary>
        /// Keys by type name, so one TypesCollection holds each type once; a second item with the
        /// same Type makes Add throw ArgumentException, and an item with a null Type cannot be
        /// added.
        /// </summary>
        protected override string GetKeyForItem(TypeInformation item)
        {
            return item.Type.ToString();
        }
    }

    /// <summary>
    /// class to collect attribues out of The files IxbeRia*.dll
    /// </summary>
    public class AssemblyAttributeReflector
    {
        /// <summary>
        /// Init Function
        /// </summary>
        /// <param name="searchPath">path to search for files</param>
        /// <param name="savePath">path to store the cash</param>
        public void Initialize( string searchPath, string savePath)
        {
            // Must run before any Get... call; while searchPath is null, Directory.Exists returns
            // false and ParseAssemblys reports no search.
            this.searchPath = searchPath;
            this.savePath = savePath;
            // Clearing the flag makes the next Get... call parse again, reloading the XML cache if
            // present and rechecking every file.
            this.initializeDone = false;
        }

        private string searchPath;
        private string savePath;
        private AssemblyAttributeInformationCollection assemblyAttributeInformationCollection;
        /// <summary>
        /// Set only after a complete parse; while true, ParseAssemblys returns at once and the
        /// Get... methods reuse the in-memory results.
        /// </summary>
        private bool initializeDone;

        public AssemblyAttributeInformationCollection AssemblyAttributeInformationCollection
        {
            get
            {
                if (assemblyAttributeInformationCollection == null)
                {
                    assemblyAttributeInformationCollection = new AssemblyAttributeInformationCollection();
                }

                return assemblyAttributeInformationCollection;
            }
            set
            {
                assemblyAttributeInformationCollection = value;

            }
        }

        /// <summary>
        /// Search for files 
        /// </summary>
        /// <returns>
        /// true:     search done
        /// false:    no search done
        /// </returns>
        internal bool ParseAssemblys()
        {
            // The timing started here reaches the tracer only when a full parse completes; the
            // early returns skip it.
            MeasTime mt = new MeasTime();

            if (initializeDone)
            {
                return initializeDone;
            }

            // A missing search directory returns false without loading the cache, so every Get...
            // method then returns an empty collection.
            if (System.IO.Directory.Exists(searchPath) == false)
            {
                return initializeDone;
            }

            // Loading the saved cache first lets assemblies with an unchanged module id skip
            // reflection; with no cache file the current in-memory collection is kept.
            LoadAssemblyAttributes();

            string[] files = System.IO.Directory.GetFiles( searchPath, "IxbeRia*.dll");

            Guid guid;
            
            string key;
            foreach (string file in files)
            {
                // The substring test runs on the path returned by GetFiles, which includes
                // searchPath, so matching files are never loaded or cached.
                if (  file.Contains("MTB2004") == true
                   || file.Contains(".Resources.") == true
                   || file.Contains(".VSTA.") == true
                   || file.Contains(".Interface") == true
                   || file.Contains(".CompositeControls.") == true)
                {
                    continue;
                }

                Assembly assembly;
                new MeasTime();
                // A file that is not a valid assembly throws here and ends the parse, since only
                // ReflectionTypeLoadException is caught below.
                assembly = Assembly.LoadFile(file);

                if (assembly == null)
                {
                    continue;
                }

                // The manifest's simple name, not the file name, is the cache key; pruning later
                // expects the file to be named key plus ".dll".
                key = assembly.GetName().Name;
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }

                guid = assembly.ManifestModule.ModuleVersionId;

                // An unchanged module id keeps the cached entry and skips reflection; a changed
                // one drops the old entry so the Add below does not meet a duplicate key. The
                // property read here has already created the collection, so the field used
                // afterwards is non-null.
                if (AssemblyAttributeInformationCollection.Contains(key))
                {
                    if (Object.Equals(guid, AssemblyAttributeInformationCollection[key].Guid))
                    {
                        continue;
                    }
                    else
                    {
                        assemblyAttributeInformationCollection.Remove(key);
                    }
                }

                // The entry is added before its types are scanned; if GetTypes fails, the catch
                // removes it again so the assembly is reflected anew on the next parse.
                AssemblyAttributeInformation assemblyAttributeInformation = new AssemblyAttributeInformation(key, guid);
                assemblyAttributeInformationCollection.Add(assemblyAttributeInformation);

                
                try
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        // Passing false reads only attributes declared on the type itself, not
                        // those inherited from base classes.
                        object[] typeAttributes = type.GetCustomAttributes(false);

                        if (typeAttributes == null || typeAttributes.Length < 1)
                        {
                            continue;
                        }

                        foreach (object typeAttribute in typeAttributes)
                        {
                            // Attributes of any other type are ignored; each list gets at most one
                            // item per attributed type, since it is keyed by type name.
                            if (typeAttribute is DataContextEntryAttribute)
                            {
                                DataContextEntryAttribute dataContextEntryAttribute = typeAttribute as DataContextEntryAttribute;
                                TypeInformation typeInformation = new TypeInformation(dataContextEntryAttribute.Key, type, key);
                                assemblyAttributeInformation.DataContextEntryAttributes.Add(typeInformation);
                            }
                            else if (typeAttribute is DocumentAttribute)
                            {
                                DocumentAttribute documentAttribute = typeAttribute as DocumentAttribute;
                                TypeInformation typeInformation = new TypeInformation(documentAttribute.Extensions, type, key);
                                assemblyAttributeInformation.DocumentAttributes.Add(typeInformation);
                            }
                            else if (typeAttribute is SupportsAdvancedModeAttribute)
                            {
                                SupportsAdvancedModeAttribute supportsAdvancedModeAttribute = typeAttribute as SupportsAdvancedModeAttribute;
                                TypeInformation typeInformation = new TypeInformation(supportsAdvancedModeAttribute.IsSupported, type, key);
                                assemblyAttributeInformation.SupportsAdvancedModeAttributes.Add(typeInformation);
                            }
                            else if (typeAttribute is SupportsUsedAttribute)
                            {
                                SupportsUsedAttribute supportsUsedAttribute = typeAttribute as SupportsUsedAttribute;
                                TypeInformation typeInformation = new TypeInformation(supportsUsedAttribute.IsUsed, type, key);
                                assemblyAttributeInformation.SupportsUsedAttributes.Add(typeInformation);
                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException)
                {
                    assemblyAttributeInformationCollection.Remove(key);
                }
            }

            // Walks backwards because Remove shifts later entries down; walking forward would skip
            // the entry after each removal.
            for(int i = AssemblyAttributeInformationCollection.Count -1; i >= 0; i--)
            {
                AssemblyAttributeInformation assemblyAttributeInformation = this.AssemblyAttributeInformationCollection[i];
                if (assemblyAttributeInformation != null)
                {
                    // For key Foo this checks searchPath plus Foo.dll; any entry whose file is
                    // gone, including one read from the XML cache, is dropped.
                    string fileName = Path.Combine(searchPath, assemblyAttributeInformation.AssemblyfileName + ".dll");
                    if (File.Exists(fileName) == false)
                    {
                        assemblyAttributeInformationCollection.Remove(assemblyAttributeInformation);
                    }
                }
            }

            // Only a full pass sets the flag, so after a missing directory the next call tries
            // again.
            initializeDone = true;
            ObbevikTracer.WriteLine(mt.StopMessage(1, "Parse assemblies for Attributes  "));

            return initializeDone;
        }

        /// <summary>
        /// Replaces the in-memory collection wholesale with the one SaveAssemblyAttributes wrote;
        /// if the file is absent it returns and leaves the current collection as is.
        /// </summary>
        internal void LoadAssemblyAttributes()
        {
            string filename = Path.Combine(savePath, "AttributesCache.xml");
            if (File.Exists(filename) == false)
            {
                return;
            }

            StreamReader stream = new StreamReader(filename);
            string xmlString = stream.ReadToEnd();
            stream.Close();

            // The second argument is the default XML namespace, not the root name; it must match
            // the one in SaveAssemblyAttributes or the file will not deserialize.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AssemblyAttributeInformationCollection), "AttributesCache");
            TextReader textReader = new StringReader(xmlString);

            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            // DTDs are rejected and, with no resolver, no external resources are fetched while
            // reading.
            xmlReaderSettings.ProhibitDtd = true;
            xmlReaderSettings.XmlResolver = null;
            XmlReader xmlReader = XmlReader.Create(textReader, xmlReaderSettings);

            // Malformed or mismatched XML makes Deserialize throw InvalidOperationException, which
            // propagates out of ParseAssemblys.
            assemblyAttributeInformationCollection = (AssemblyAttributeInformationCollection)xmlSerializer.Deserialize(xmlReader);

            xmlReader.Close();
            textReader.Close();
        }

        /// <summary>
        /// Save the cache to disk
        /// </summary>
        public void SaveAssemblyAttributes()
        {
            DirectoryInfo directoryInfo;
            // Must be called explicitly, since ParseAssemblys never writes the cache; returns
            // without writing if the created directory is not reported as existing.
            if (Directory.Exists(savePath) == false)
            {
                directoryInfo = Directory.CreateDirectory(savePath);

                if (directoryInfo == null || directoryInfo.Exists == false)
                {
                    return;
                }
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AssemblyAttributeInformationCollection), "AttributesCache");

            TextWriter textWriter = new UTF8StringWriter();

            // Reading through the property writes an empty collection when nothing was parsed,
            // replacing any earlier cache file.
            xmlSerializer.Serialize(textWriter, this.AssemblyAttributeInformationCollection);
            string filename = Path.Combine(savePath, "AttributesCache.xml");

            // Append is false, so each save overwrites the whole file with UTF-8 text.
            StreamWriter writer = new StreamWriter(filename, false, System.Text.Encoding.UTF8);
            writer.Write(textWriter.ToString());
            textWriter.Close();
            writer.Close();
        }

        /// <summary>
        /// Builds a new collection in assembly order from every entry's DataContextEntry list; each
        /// call runs ParseAssemblys, which returns at once after the first success.
        /// </summary>
        public TypesCollection GetDataContextEntryAttributeCollection()
        {
            TypesCollection dataContextEntryAttributeCollection = new TypesCollection();
            if (ParseAssemblys() == false)
            {
                return dataContextEntryAttributeCollection;
            }

            MeasTime mt = new MeasTime();

            AssemblyAttributeInformation assemblyAttributeInformation;
            TypeInformation typeInformation;
            for (int i = 0; i < AssemblyAttributeInformationCollection.Count; i++)
            {
                assemblyAttributeInformation = AssemblyAttributeInformationCollection[i];

                for (int j = 0; j < assemblyAttributeInformation.DataContextEntryAttributes.Count; j++)
                {
                    typeInformation = assemblyAttributeInformation.DataContextEntryAttributes[j];

                    // A type already taken from an earlier assembly makes Add throw; the message
                    // is traced and the first item kept.
                    try
                    {
                        dataContextEntryAttributeCollection.Add(typeInformation);
                    }
                    catch (Exception e)
                    {
                        ObbevikTracer.WriteLine("GetDataContextEntryAttributeCollection {0} ", e.Message);
                    }
                }
            }

            return dataContextEntryAttributeCollection;
        }

        public TypesCollection GetDocumentAttributeCollection()
        {
            TypesCollection documentAttributeCollection = new TypesCollection();
            if (ParseAssemblys() == false)
            {
                return documentAttributeCollection;
            }

            AssemblyAttributeInformation assemblyAttributeInformation;
            TypeInformation typeInformation;

            for (int i = 0; i < AssemblyAttributeInformationCollection.Count; i++)
            {
                assemblyAttributeInformation = AssemblyAttributeInformationCollection[i];

                for (int j = 0; j < assemblyAttributeInformation.DocumentAttributes.Count; j++)
                {
                    typeInformation = assemblyAttributeInformation.DocumentAttributes[j];
                    if (documentAttributeCollection.Contains(typeInformation.Type))
                    {
                        documentAttributeCollection.Remove(typeInformation.Type);
                    }
                    documentAttributeCollection.Add(typeInformation);
                }
            }

            return documentAttributeCollection;
        }

        public TypesCollection GetSupportsAdvancedModeAttributeCollection()
        {
            TypesCollection supportsAdvancedModeAttributeCollection = new TypesCollection();
            if (ParseAssemblys() == false)
            {
                return supportsAdvancedModeAttributeCollection;
            }

            AssemblyAttributeInformation assemblyAttributeInformation;
            TypeInformation typeInformation;

            for (int i = 0; i < AssemblyAttributeInformationCollection.Count; i++)
            {
                assemblyAttributeInformation = AssemblyAttributeInformationCollection[i];

                for (int j = 0; j < assemblyAttributeInformation.SupportsAdvancedModeAttributes.Count; j++)
                {
                    typeInformation = assemblyAttributeInformation.SupportsAdvancedModeAttributes[j];
                    // No duplicate check here: a type name listed by two assemblies makes Add
                    // throw ArgumentException.
                    supportsAdvancedModeAttributeCollection.Add(typeInformation);
                }
            }

            return supportsAdvancedModeAttributeCollection;
        }

        public TypesCollection GetSupportsUsedAttributeCollection()
        {
            TypesCollection supportsUsedAttributeCollection = new TypesCollection();
            if (ParseAssemblys() == false)
            {
                return supportsUsedAttributeCollection;
            }

            AssemblyAttributeInformation assemblyAttributeInformation;
            TypeInformation typeInformation;

            for (int i = 0; i < AssemblyAttributeInformationCollection.Count; i++)
            {
                assemblyAttributeInformation = AssemblyAttributeInformationCollection[i];

                for (int j = 0; j < assemblyAttributeInformation.SupportsUsedAttributes.Count; j++)
                {
                    typeInformation = assemblyAttributeInformation.SupportsUsedAttributes[j];
                    // As with the advanced-mode list, a type name found in two assemblies makes
                    // Add throw ArgumentException.
                    supportsUsedAttributeCollection.Add(typeInformation);
                }
            }
            return supportsUsedAttributeCollection;
        }

        /// <summary>
        /// Returns null for null input; otherwise Activator.CreateInstance loads the assembly by
        /// its simple name and needs a public parameterless constructor on the type, and the handle
        /// is unwrapped to the object.
        /// </summary>
        public object InstanceFromTypeInformation(TypeInformation typeInformation)
        {
            if (typeInformation == null)
            {
                return null;
            }

            System.Runtime.Remoting.ObjectHandle handle = System.Activator.CreateInstance(typeInformation.Assembly, typeInformation.Type);
            return handle.Unwrap();
        }
    }
}

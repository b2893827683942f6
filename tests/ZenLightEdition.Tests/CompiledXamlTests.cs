using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Resources;
using Xunit;

namespace ZenLightEdition.Tests
{
    /// <summary>
    /// Reads the program's built assembly: the string literals of its code and the compiled XAML
    /// (BAML) in its g.resources, without loading any WPF type.
    /// </summary>
    public static class BuiltProgram
    {
        public static readonly Assembly Assembly = typeof(IxbeRia.Core.ConfigNode).Assembly;

        public static IEnumerable<string> StringLiterals()
        {
            using (PEReader pe = new PEReader(File.OpenRead(Assembly.Location)))
            {
                MetadataReader reader = pe.GetMetadataReader();
                for (UserStringHandle handle = MetadataTokens.UserStringHandle(1); !handle.IsNil; handle = reader.GetNextHandle(handle))
                {
                    yield return reader.GetUserString(handle);
                }
            }
        }

        /// <summary>
        /// Full names of the public types the assembly defines, read as metadata only.
        /// </summary>
        public static HashSet<string> PublicTypes()
        {
            HashSet<string> names = new HashSet<string>();
            using (PEReader pe = new PEReader(File.OpenRead(Assembly.Location)))
            {
                MetadataReader reader = pe.GetMetadataReader();
                foreach (TypeDefinitionHandle handle in reader.TypeDefinitions)
                {
                    TypeDefinition type = reader.GetTypeDefinition(handle);
                    if ((type.Attributes & TypeAttributes.VisibilityMask) == TypeAttributes.Public)
                    {
                        names.Add(reader.GetString(type.Namespace) + "." + reader.GetString(type.Name));
                    }
                }
            }
            return names;
        }

        public static HashSet<string> CompiledXaml()
        {
            HashSet<string> names = new HashSet<string>();
            using (Stream stream = Assembly.GetManifestResourceStream("ZenLightEdition.g.resources"))
            using (ResourceReader reader = new ResourceReader(stream))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    names.Add((string)entry.Key);
                }
            }
            return names;
        }

        /// <summary>
        /// The compiled form of one XAML file, by its resource name.
        /// </summary>
        public static byte[] Baml(string name)
        {
            using (Stream stream = Assembly.GetManifestResourceStream("ZenLightEdition.g.resources"))
            using (ResourceReader reader = new ResourceReader(stream))
            {
                reader.GetResourceData(name, out string type, out byte[] data);
                // A stream resource starts with its length as four bytes.
                return data.Skip(4).ToArray();
            }
        }

        /// <summary>
        /// The resource name under which a pack URI's XAML is compiled.
        /// </summary>
        public static string BamlName(string uri)
        {
            int component = uri.IndexOf("component/", StringComparison.OrdinalIgnoreCase);
            string path = component < 0 ? uri : uri.Substring(component + "component/".Length);
            return Uri.UnescapeDataString(path).Replace(" ", "%20").ToLowerInvariant().Replace(".xaml", ".baml");
        }
    }

    public class CompiledXamlTests
    {
        [Fact]
        public void EveryXamlLoadedByPackUriIsCompiledIntoTheAssembly()
        {
            HashSet<string> compiled = BuiltProgram.CompiledXaml();
            // Pack URIs into this assembly, and relative ones such as the start window's.
            List<string> uris = BuiltProgram.StringLiterals()
                .Where(s => s.EndsWith(".xaml") && !s.Contains(" ")
                    && (s.StartsWith("/ZenLightEdition;component/", StringComparison.OrdinalIgnoreCase) || !s.Contains(";")))
                .ToList();

            Assert.Contains("/ZenLightEdition;component/zcontrols/zistransparencycontrol.xaml", uris);
            Assert.Contains("windows/MainWindow.xaml", uris);
            Assert.Contains("/ZenLightEdition;Component/windows/DummyStartup.xaml", uris);
            Assert.DoesNotContain(uris, uri => !compiled.Contains(BuiltProgram.BamlName(uri)));
        }

        [Fact]
        public void TheThemeThatInitializeMergesHoldsTheTextBoxStyle()
        {
            string theme = System.Text.Encoding.UTF8.GetString(BuiltProgram.Baml("src/resources/themes/obbeviktheme.baml"));

            Assert.Contains("IxbeRia.Resources.Themes.ObbevikTheme", BuiltProgram.StringLiterals());
            Assert.Contains("ObbevikTextBoxStyle", theme);
        }
    }
}

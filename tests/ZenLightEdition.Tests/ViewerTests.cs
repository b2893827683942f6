/*
 * Checks the viewer, block and icon sources ("ZenLightEdition;<type>[;<data>]") that the program
 * declares against the type definitions of the built assembly, read as metadata only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ZenLightEdition.Tests
{
    public class ViewerTests
    {
        private const string Prefix = "ZenLightEdition;";

        /// <summary>
        /// Strings in compiled XAML carry a one-byte length before them (7-bit encoded, and all
        /// sources are shorter than 128 bytes); pack URIs ("/ZenLightEdition;component/...") are
        /// not sources and are skipped here and in the test.
        /// </summary>
        private static IEnumerable<string> SourcesInBaml()
        {
            byte[] prefix = Encoding.UTF8.GetBytes(Prefix);
            foreach (string name in BuiltProgram.CompiledXaml().Where(n => n.EndsWith(".baml")))
            {
                byte[] baml = BuiltProgram.Baml(name);
                for (int i = 1; i + prefix.Length <= baml.Length; i++)
                {
                    if (baml[i - 1] == (byte)'/' || !baml.AsSpan(i, prefix.Length).SequenceEqual(prefix)) { continue; }
                    int length = Math.Min(baml[i - 1], baml.Length - i);
                    yield return Encoding.UTF8.GetString(baml, i, length);
                }
            }
        }

        [Fact]
        public void EveryDeclaredViewerBlockAndIconSourceNamesAPublicTypeOfTheAssembly()
        {
            HashSet<string> types = BuiltProgram.PublicTypes();
            List<string> sources = SourcesInBaml()
                .Concat(BuiltProgram.StringLiterals().Where(s => s.StartsWith(Prefix)))
                .Where(s => !s.StartsWith(Prefix + "component/", StringComparison.OrdinalIgnoreCase))
                .Distinct().ToList();
            List<string> named = sources.Select(s => s.Split(';')[1]).ToList();

            Assert.Contains("ZenLightEdition;IxbeRia.AIM.Viewer.AimImageViewer2DControl", sources);
            Assert.Contains("ZenLightEdition;IxbeRia.Resources.Icons.ImageViews2DView", sources);
            List<string> unknown = sources.Where(s => !types.Contains(s.Split(';')[1])).ToList();
            Assert.True(unknown.Count == 0, "Sources naming no public type: " + string.Join(", ", unknown));
            // Every viewer and block of AIM/Viewer is declared, except the document thumbnail,
            // which DocumentContainerControl places itself.
            List<string> undeclared = types.Where(t => t.StartsWith("IxbeRia.AIM.Viewer.")
                && t != "IxbeRia.AIM.Viewer.AimImageThumbnailControl" && !named.Contains(t)).ToList();
            Assert.True(undeclared.Count == 0, "Viewer classes no source names: " + string.Join(", ", undeclared));
        }

        /// <summary>
        /// The compiled XAML that names the given view class as a type (with its length before it),
        /// which is its own: AimViewers.xaml names views only in sources, after "ZenLightEdition;".
        /// </summary>
        private static string XamlOfClass(string fullName)
        {
            string named = (char)fullName.Length + fullName;
            return BuiltProgram.CompiledXaml().Where(n => n.EndsWith(".baml"))
                .Select(n => Encoding.Latin1.GetString(BuiltProgram.Baml(n)))
                .Single(baml => baml.Contains(named));
        }

        [Fact]
        public void EveryDeclaredViewHostsItsNativeDisplayOrItsControlPanelsAndIsPickedThroughItsService()
        {
            string viewers = Encoding.Latin1.GetString(BuiltProgram.Baml("src/aim/aimviewers.baml"));
            // A viewer's view is the last view source before its "[Viewer.<Key>].Visibility".
            List<(string View, string Key)> views = Regex.Matches(viewers, @"ZenLightEdition;(IxbeRia\.AIM\.Viewer\.\w+)|\[Viewer\.(\w+)\]\.Visibility")
                .Aggregate(new List<(string View, string Key)>(), (list, m) =>
                {
                    if (m.Groups[1].Success) { list.Add((m.Groups[1].Value, null)); }
                    else { list[list.Count - 1] = (list[list.Count - 1].View, m.Groups[2].Value); }
                    return list;
                })
                .Where(v => v.Key != null).ToList();

            Assert.Equal(34, views.Count);
            foreach ((string view, string key) in views)
            {
                Assert.Contains("[Viewer." + key + "].IsSelected", viewers);
                string xaml = XamlOfClass(view);
                bool native = xaml.Contains("[Viewer." + key + "].Interface");
                bool panels = xaml.Contains("ObbevikUserControl.ControlPanels)");
                Assert.True(native || panels, view + " shows neither [Viewer." + key + "].Interface nor its control panels");
                if (xaml.Contains("IxbeRia.AIM.ImageViewerInterop"))
                {
                    Assert.Contains("[Viewer." + key + "].IntValue", xaml);
                }
            }
            Assert.Contains("[Viewer.FcsFitParameters].Interface", XamlOfClass("IxbeRia.AIM.Viewer.AimFcsFitViewControl"));
            Assert.Contains("[Viewer.FcsFitTable].Interface", XamlOfClass("IxbeRia.AIM.Viewer.AimFcsFitViewControl"));
        }

        [Fact]
        public void BlockTabHeadersAreTheTabItemsABlockIsDraggedByAndThumbnailsShowTheDocumentPicture()
        {
            Assert.Contains("IxbeRia.AIM.AimViewerBlockTabItem", Encoding.Latin1.GetString(BuiltProgram.Baml("src/aim/sharedresources.baml")));
            Assert.Contains("[Document.Thumbnail].Picture", Encoding.Latin1.GetString(BuiltProgram.Baml("src/aim/viewer/aimimagethumbnailcontrol.baml")));
        }
    }
}

/*
 * Takes the processing panels from the names that the host control's compiled XAML mentions. It
 * checks that each is a public type and appears in some other compiled XAML. It also checks that
 * the shared tool area holds the host and options controls.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ZenLightEdition.Tests
{
    public class ProcessingPanelTests
    {
        [Fact]
        public void EveryProcessingPanelIsAClassWithCompiledXamlAndTheToolAreaHoldsTheirHost()
        {
            string host = Encoding.UTF8.GetString(BuiltProgram.Baml("src/aim/gui/aimprocessingcontrol.baml"));
            // Each AimProcessing name found becomes a full type name. The host matches the pattern
            // too, so it is dropped.
            string[] panels = Regex.Matches(host, @"AimProcessing\w+").Select(m => "IxbeRia.AIM.GUI." + m.Value).Distinct()
                .Where(name => name != "IxbeRia.AIM.GUI.AimProcessingControl").ToArray();
            string[] otherXaml = BuiltProgram.CompiledXaml().Where(n => n.EndsWith(".baml") && n != "src/aim/gui/aimprocessingcontrol.baml")
                .Select(n => Encoding.UTF8.GetString(BuiltProgram.Baml(n))).ToArray();

            // Adding or removing a panel changes this count.
            Assert.Equal(22, panels.Length);
            Assert.All(panels, panel =>
            {
                Assert.Contains(panel, BuiltProgram.PublicTypes());
                Assert.Contains(otherXaml, xaml => xaml.Contains(panel));
            });

            string toolArea = Encoding.UTF8.GetString(BuiltProgram.Baml("src/aim/sharedresources.baml"));
            Assert.Contains("AimProcessingControl", toolArea);
            Assert.Contains("AimOptionsControl", toolArea);
        }
    }
}

/*
 * Each test decodes a compiled XAML resource as UTF-8 text and asserts that names appear in it.
 * These are menu headers and commands, binding paths of the experiment tree and tool area, and the
 * properties that container settings bind. Only the presence of each string is checked, not where
 * it sits or what it is bound to.
 */
using System.Text;
using Xunit;

namespace ZenLightEdition.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainMenuHoldsTheViewItemsThatTheDocumentAreaServes()
        {
            string menu = Encoding.UTF8.GetString(BuiltProgram.Baml("src/aim/aimmainmenu.baml"));

            Assert.Contains("theMenu", menu);
            // The underscore in "_View" is the access-key marker, so the header must be matched
            // with it.
            foreach (string header in new[] { "_View", "1 Container", "2 Container", "3 Container", "Automatically layout container",
                "Text View", "Small Thumbnail View", "Large Thumbnail View", "Separate view Controls", "Shared view Controls",
                "'Show all' (global)", "Container Settings" })
            {
                Assert.Contains(header, menu);
            }
            // Commands appear in bracketed form, so the brackets are part of each expected string.
            foreach (string command in new[] { "[ApplicationExit]", "[Help]", "[HelpAbout]" })
            {
                Assert.Contains(command, menu);
            }
        }

        [Fact]
        public void ExperimentTreeTakesItsListAndItsExitAnswerFromTheHost()
        {
            string tree = Encoding.UTF8.GetString(BuiltProgram.Baml("src/aim/aimexperimenttree.baml"));
            string toolArea = Encoding.UTF8.GetString(BuiltProgram.Baml("src/aim/sharedresources.baml"));

            // The tree itself only reads the list. The list command and the exit answer and
            // selection are expected in the shared tool-area resources instead.
            Assert.Contains("[Experiment.List].DataItems", tree);
            foreach (string path in new[] { "[Experiment.List].ExecuteListCommand", "[File.Exit]", "[File.Exit].Selected" })
            {
                Assert.Contains(path, toolArea);
            }
        }

        [Fact]
        public void ContainerSettingsBindTheSettingsTheViewMenuSwitches()
        {
            string settings = Encoding.UTF8.GetString(BuiltProgram.Baml("src/controls/containersettingscontrol.baml"));

            // Each name only has to occur somewhere in the compiled settings control.
            foreach (string property in new[] { "DocumentsContainers", "ContainerCount", "AutoContainerMode", "ThumbnailPreviewMode", "ViewOptionsAreaMode" })
            {
                Assert.Contains(property, settings);
            }
        }
    }
}

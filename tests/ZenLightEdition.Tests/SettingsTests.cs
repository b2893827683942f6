/*
 * Exercises Options and Profile against XML files in a temporary folder unique to each test
 * object. It covers user options read over application options over defaults, round trips of saved
 * values, creation of a missing profile file, and failure when that file is locked. Dispose
 * deletes the folder with everything in it.
 */
using System;
using System.IO;
using IxbeRia.App;
using Xunit;

namespace ZenLightEdition.Tests
{
    public sealed class SettingsTests : IDisposable
    {
        /// <summary>
        /// The Guid in format N is 32 hex digits without hyphens, which keeps each test object's
        /// folder apart from the others.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zle-tests-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// This helper hides System.IO.File inside the class, which is why the existence check
        /// below spells the type out in full.
        /// </summary>
        private string File(string name)
        {
            return Path.Combine(folder, name);
        }

        [Fact]
        public void OptionsReadUserOverApplicationOverDefault()
        {
            Options application = new Options();
            // Saving with application.xml in the user slot is how this test writes the application
            // file.
            application.Load("", File("none.xml"), File("application.xml"));
            application.SetOption("DocumentContainersCount", 2);
            application.SetOption("ShowSplashScreen", false);
            application.SaveUserOptions();

            Options user = new Options();
            user.Load("", File("none.xml"), File("user.xml"));
            user.SetOption("DocumentContainersCount", 3);
            user.SaveUserOptions();

            Options options = new Options();
            // Both files are read together. The user file's 3 overrides the application file's 2,
            // while ShowSplashScreen, set only in the application file, still reads false.
            options.Load("", File("application.xml"), File("user.xml"));

            Assert.Equal(3, options.DocumentContainersCount);
            Assert.False(options.GetOption("ShowSplashScreen", true));
            // Neither file holds WorkspaceZoom or FontFamily, so these values come from the
            // fallback argument and the defaults.
            Assert.Equal(1.0, options.GetOption("WorkspaceZoom", 1.0));
            Assert.Equal("Segoe UI", options.FontFamily);
        }

        [Fact]
        public void SavedUserOptionsComeBackOnLoad()
        {
            Options options = new Options();
            options.Load("", File("none.xml"), File("user.xml"));
            // The saved values differ from the fallbacks passed on read, so a value lost in saving
            // fails the asserts.
            options.SetOption("WorkspaceZoom", 1.25);
            options.SetOption("RestoreToolWindows", false);
            options.SaveUserOptions();

            Options loaded = new Options();
            loaded.Load("", File("none.xml"), File("user.xml"));

            Assert.Equal(1.25, loaded.GetOption("WorkspaceZoom", 1.0));
            Assert.False(loaded.GetOption("RestoreToolWindows", true));
        }

        [Fact]
        public void ProfileValuesOfEachKindSurviveSaveAndLoad()
        {
            Profile profile = new Profile();
            profile.Load(File("Profile.xml"));
            profile.Set("MainWindow", "Maximized", true);
            profile.Set("MainWindow", "Tab", 4);
            // 5000000000 exceeds int.MaxValue (2147483647), so it survives only if stored and read
            // as a long. 312.75 is exact in binary, so exact equality holds.
            profile.Set("MainWindow", "Ticks", 5000000000L);
            profile.Set("MainWindow", "DataAreaWidth", 312.75);
            profile.Set("Profiles", "LastProfile", "My workspace");
            profile.Save();

            Profile loaded = new Profile();
            loaded.Load(File("Profile.xml"));

            Assert.True(loaded.GetBool("MainWindow", "Maximized"));
            Assert.Equal(4, loaded.GetInt("MainWindow", "Tab"));
            Assert.Equal(5000000000L, loaded.GetLong("MainWindow", "Ticks"));
            Assert.Equal(312.75, loaded.GetDouble("MainWindow", "DataAreaWidth"));
            Assert.Equal("My workspace", loaded.GetString("Profiles", "LastProfile"));
            // A key never written answers the supplied default, 7.
            Assert.Equal(7, loaded.GetInt("MainWindow", "Missing", 7));
        }

        [Fact]
        public void ProfileLoadOfMissingFileCreatesIt()
        {
            // The file does not exist before this call; Load must create it.
            new Profile().Load(File("new.xml"));

            Assert.True(System.IO.File.Exists(File("new.xml")));
        }

        [Fact]
        public void ProfileLoadOfAFileInUseFailsInsteadOfKeepingDefaults()
        {
            // This first Load creates Profile.xml, so the locked open below finds a file.
            new Profile().Load(File("Profile.xml"));

            // FileShare.None makes any further open fail while this stream lives. Closing it at
            // the end of the block lets Dispose delete the folder.
            using (new FileStream(File("Profile.xml"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Throws<IOException>(() => new Profile().Load(File("Profile.xml")));
            }
        }
    }
}

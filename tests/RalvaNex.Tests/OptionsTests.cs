/*
 * Call the options screens' menu handlers directly and check what they save and change on disk:
 * the rule set, the language, a custom monster added to the Vanilla data, and a backup of the
 * custom folder. Select invokes a private handler by reflection with the arguments a menu event
 * would pass. Each test that touches the custom folder gets a new one under the temp directory,
 * and Dispose empties the screen stack that the handlers push onto.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using RalvaNex.Entities;
using RalvaNex.Helpers;
using RalvaNex.Managers;
using RalvaNex.Properties;
using RalvaNex.Screens;
using SelvoDex;
using Xunit;

namespace RalvaNex.Tests
{
    /// <summary>
    /// The jobs of the options screen. With input redirected, a key wait returns at once.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        readonly ApplicationManager app = ApplicationManager.Instance;

        public OptionsTests()
        {
            app.SoundManager = new SoundManager();
        }

        public void Dispose()
        {
            // Handlers push screens onto the shared stack, and clearing it keeps one test's
            // screens out of the next.
            app.ScreenStack.Clear();
        }

        static void Select(Screen screen, string handler)
        {
            // Handlers take a sender and event args; a null sender and empty args are all they get
            // here.
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// A custom folder of its own for each test, prepared as the game prepares it.
        /// </summary>
        static string PrepareCustomFolder()
        {
            // A GUID-named folder ending in en-US starts empty, and PrepareContentFolder then
            // fills it with the shipped content, including Vanilla.xml.
            Settings.Default.CustomFolder = Path.Combine(Path.GetTempPath(), "ralvanex-options-" + Guid.NewGuid().ToString("N"), "en-US");
            Language.PrepareContentFolder();
            return Settings.Default.CustomFolder;
        }

        [Fact]
        public void SelectingVanillaSavesTheRuleSetAndGoesBackToOptions()
        {
            // The rule set starts as Other so a saved Vanilla can only come from the handler, and
            // Reload reads the saved value back.
            Settings.Default.RuleSet = "Other";
            Select(new RuleSetScreen(), "SelectVanilla");

            Settings.Default.Reload();
            Assert.Equal("Vanilla", Settings.Default.RuleSet);
            Assert.IsType<OptionsScreen>(app.ScreenStack.Pop());
        }

        [Fact]
        public void NewLanguageSetsTheCultureSavesItAndSwitchesTheCustomFolder()
        {
            Language.NewLanguage("pl-PL");

            Settings.Default.Reload();
            Assert.Equal("pl-PL", Settings.Default.Culture);
            Assert.Equal("pl-PL", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("pl-PL", Path.GetFileName(Settings.Default.CustomFolder));
            // No pl-PL content ships, so the en-US content is copied there.
            Assert.True(File.Exists(Path.Combine(Settings.Default.CustomFolder, "Vanilla", "Vanilla.xml")));
            // The language goes back to en-US so that later tests find the content they expect.
            Language.NewLanguage("en-US");
        }

        [Fact]
        public void CustomMonsterIsWrittenIntoVanillaAndLoadedByTheNextGame()
        {
            string file = Path.Combine(PrepareCustomFolder(), "Vanilla", "Vanilla.xml");
            Settings.Default.Profile = "Ann";
            Select(new OptionsScreen(), "SelectAddCustomMonster");
            Assert.IsType<CustomMonsterScreen>(app.ScreenStack.Pop());
            // Opening the custom monster screen must leave the chosen profile as it is.
            Assert.Equal("Ann", Settings.Default.Profile);

            // The screen draws to a terminal, which the test host lacks: this is its writing step.
            var data = Files.ReadDataFromXML(file);
            data.Creatures.Add("Ogre", new TileData { Name = "Ogre", Description = "A big ogre", ImageCharacter = "O", ForeColor = "Magenta", BackColor = "Black" });
            Files.WriteDataToXML(file, data);

            // A new dungeon loading Vanilla reads the same file and gets the Ogre back with every
            // field, making three creatures: the two already there and the Ogre.
            var dungeon = new Dungeon();
            dungeon.LoadData("Vanilla");
            var ogre = dungeon.Data.Creatures["Ogre"];
            Assert.Equal(new[] { "Ogre", "A big ogre", "O", "Magenta", "Black" }, new[] { ogre.Name, ogre.Description, ogre.ImageCharacter, ogre.ForeColor, ogre.BackColor });
            Assert.Equal(3, dungeon.Data.Creatures.Count);
        }

        [Fact]
        public void BackupMovesTheCustomFolderAsideAndPreparesAFreshOne()
        {
            string folder = PrepareCustomFolder();
            // A file of the user's own marks the old folder. It must turn up under the same path
            // with Backup appended, while the fresh folder gets Vanilla.xml again.
            File.WriteAllText(Path.Combine(folder, "Vanilla", "Mine.txt"), "mine");
            Select(new OptionsScreen(), "SelectBackupCustomContent");

            Assert.True(File.Exists(Path.Combine(folder + "Backup", "Vanilla", "Mine.txt")));
            Assert.False(File.Exists(Path.Combine(folder, "Vanilla", "Mine.txt")));
            Assert.True(File.Exists(Path.Combine(folder, "Vanilla", "Vanilla.xml")));
        }
    }
}

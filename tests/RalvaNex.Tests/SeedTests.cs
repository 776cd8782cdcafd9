using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using RalvaNex.Entities;
using RalvaNex.Helpers;
using RalvaNex.Managers;
using RalvaNex.Properties;
using RalvaNex.RuleSets;
using RalvaNex.Screens;
using Xunit;

namespace RalvaNex.Tests
{
    public class SeedTests
    {
        /// <summary>
        /// Builds level 1 as GameScreen.Setup does and lists where the player, monsters and props
        /// stand, by their map characters.
        /// </summary>
        internal static string BuildDungeon()
        {
            // As Main: the content is copied from the test output to the scratch HOME.
            Language.NewLanguage("en-US");
            ApplicationManager.Instance.GameTime = new Stopwatch();
            new VanillaRuleSet().Initialize();
            var game = GameManager.Instance;
            var tiles = new Tile[] { game.CreatureManager.Player }.Concat(game.CreatureManager.Monsters).Concat(game.PropManager.Props);
            return string.Join(" ", tiles.Select(t => t.ImageCharacter + t.Position));
        }

        [Fact]
        public void TheSameSeedBuildsTheSameDungeonAndANewRandomSeedAnother()
        {
            SeedHelper.SetSeed(12);
            string first = BuildDungeon();
            SeedHelper.SetSeed(12);
            Assert.Equal(first, BuildDungeon());

            SeedHelper.SetSeed();
            Assert.NotEqual(first, BuildDungeon());
        }

        [Fact]
        public void TheSeedScreenAsksAgainUntilItGetsANumberAndKeepsFiveDigits()
        {
            // With sound on, each refused value plays Pluck, which the app's sound manager holds.
            ApplicationManager.Instance.SoundManager = new SoundManager();
            ApplicationManager.Instance.SoundManager.AddSound("Pluck", "Content/Sound/Pluck.wav");
            Settings.Default.SoundToggle = true;
            Console.SetIn(new StringReader("abc\n\n1234567\n"));
            try
            {
                typeof(SeedScreen).GetMethod("GetSeedFromUser", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            }
            finally
            {
                Settings.Default.SoundToggle = false;
            }

            Assert.True(ApplicationManager.Instance.Profile.Session.UseTempSeed);
            Assert.Equal(12345, ApplicationManager.Instance.Profile.Session.TempSeed);
        }
    }
}

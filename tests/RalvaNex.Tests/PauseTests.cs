/*
 * Replaying from the pause screen must rebuild the dungeon just played: a dungeon from a random
 * seed is listed, the replay handler runs, and a second build must give the same listing.
 */
using System;
using System.Reflection;
using RalvaNex.Helpers;
using RalvaNex.Managers;
using RalvaNex.Screens;
using Xunit;

namespace RalvaNex.Tests
{
    public class PauseTests
    {
        [Fact]
        public void ReplayCurrentGameBuildsTheDungeonOfTheRandomGameAgain()
        {
            // Start game and Play random game leave the seed to the dungeon.
            SeedHelper.SetSeed();
            string played = SeedTests.BuildDungeon();

            typeof(PauseScreen).GetMethod("SelectReplaySeed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new PauseScreen(), new object[] { null, EventArgs.Empty });

            Assert.IsType<GameScreen>(ApplicationManager.Instance.ScreenStack.Pop());
            Assert.Equal(played, SeedTests.BuildDungeon());
        }
    }
}

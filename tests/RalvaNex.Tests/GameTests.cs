/*
 * Drive a game on the Vanilla rules, seeded with 7, through the same key path the player uses, and
 * check movement, doors, monster moves, fights, weapons, stairs and the saved settings. The
 * constructor sets up the shared game and application managers again for each test. It then moves
 * the player to (10,10) and parks every monster and weapon far off, so each test starts from a
 * known board. Press feeds one key and runs one whole turn, and MonsterAt and WeaponAt bring a
 * single monster or weapon up to where a test needs it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Entities.Props;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Actions;
using RalvaNex.Helpers.Behaviors;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Properties;
using RalvaNex.RuleSets;
using RalvaNex.Screens;
using Xunit;

namespace RalvaNex.Tests
{
    /// <summary>
    /// A game on the Vanilla rules, set up as GameScreen.Setup does, and played by handing keys
    /// to the input manager that the rules read.
    /// </summary>
    public class GameTests
    {
        private readonly VanillaRuleSet rules = new VanillaRuleSet();
        /// <summary>
        /// This is the one shared game instance, so rules.Initialize below has to build the level
        /// again on it for this test.
        /// </summary>
        private readonly GameManager game = GameManager.Instance;
        private readonly Player player;

        public GameTests()
        {
            Language.NewLanguage("en-US");
            // The game reads its clock, input and sound through the application manager, so each
            // one gets a new object before the rules start, and the Pluck sound is registered from
            // the content folder.
            ApplicationManager.Instance.GameTime = new Stopwatch();
            ApplicationManager.Instance.InputManager = new InputManager();
            ApplicationManager.Instance.SoundManager = new SoundManager();
            ApplicationManager.Instance.SoundManager.AddSound("Pluck", "Content/Sound/Pluck.wav");
            // With a fixed seed the level layout and the monsters drawn come out the same on every
            // run, which the Lurker checks depend on.
            SeedHelper.SetSeed(7);
            var screen = new GameScreen();
            // SetupPanels sizes them by the console, which the test host lacks: these are its
            // panels at 95x55.
            typeof(Screen).GetField("PanelList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, new List<Panel>
            {
                new Panel(new Point(1, 1), 93, 5), new Panel(new Point(1, 27), 93, 20),
                new MenuPanel(new Point(1, 5), 38, 53), new Panel(new Point(60, 5), 34, 53)
            });
            game.GameScreen = screen;
            // Fights are live by default here; GodModeKeepsTheFightsAway and the stairs test turn
            // god mode on with F9.
            game.GodMode = false;
            // Initialize builds level 1 with its player, monsters and props, and SetDefaultKeys
            // binds the keys that Press sends.
            rules.Initialize();
            screen.SetDefaultKeys();
            // One Player object is kept for the whole game, since NewLevel only moves it, so this
            // field stays valid after the stairs are taken.
            player = game.CreatureManager.Player;
            // The player stands at (10,10) with the monsters and weapons away from it.
            player.Position = new Point(10, 10);
            // All monsters share one far square and all weapons another, so nothing is near
            // (10,10) until a test brings it there.
            foreach (var monster in game.CreatureManager.Monsters)
                monster.Position = new Point(70, 45);
            foreach (var weapon in game.PropManager.Props.OfType<Weapon>())
                weapon.Position = new Point(60, 45);
            // The level is redrawn after the moves so its tiles match the new positions before the
            // first key.
            game.ForceRedraw();
        }

        /// <summary>
        /// Sets the input manager's private keyInfo as though the key had just been read, then runs
        /// one turn in the game's order: input, then logic, then drawing.
        /// </summary>
        private void Press(ConsoleKey key)
        {
            typeof(InputManager).GetField("keyInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ApplicationManager.Instance.InputManager, new ConsoleKeyInfo('\0', key, false, false, false));
            rules.ProcessInput();
            rules.DoLogic();
            game.DrawDungeon();
        }

        /// <summary>
        /// Moves whichever monster is first in the list and returns it, while the rest stay parked,
        /// so a test meets one monster at a time.
        /// </summary>
        private Monster MonsterAt(Point position)
        {
            var monster = game.CreatureManager.Monsters.First();
            monster.Position = position;
            return monster;
        }

        /// <summary>
        /// Brings the first weapon in the props to a square, just as MonsterAt does for a monster.
        /// </summary>
        private Weapon WeaponAt(Point position)
        {
            var weapon = game.PropManager.Props.OfType<Weapon>().First();
            weapon.Position = position;
            return weapon;
        }

        /// <summary>
        /// Level 1 gets NumberOfMonsters monsters, because AddRandomMonstersByLevel multiplies that
        /// count by the level number, and with seed 7 one of them is a Lurker.
        /// </summary>
        [Fact]
        public void StartBuildsLevelOneWithThePlayerMonstersWeaponsAndStairs()
        {
            var start = game;
            Assert.Equal(1, start.CurrentDungeonLevel);
            Assert.True(start.IsGameActive);
            Assert.Equal(Constants.NumberOfMonsters, start.CreatureManager.Monsters.Count);
            Assert.Contains(start.CreatureManager.Monsters, m => m.Name == "Lurker");
            Assert.Equal(Constants.NumberOfSwords, start.PropManager.Props.OfType<Weapon>().Count());
            Assert.Single(start.PropManager.Props.OfType<Stairwell>());
            // Each of these texts must have loaded rather than fallen back to the not-available
            // message.
            Assert.All(new[] { "Welcome", "Help", "Victory", "GameOver" }, t => Assert.DoesNotContain("not available", start.Texts[t]));
            Assert.Equal(0, start.CreatureManager.Player.Stats.StatList["Score"]);
        }

        [Fact]
        public void TheCameraCentresTheViewOfTheWholeDungeonOnScreen()
        {
            var camera = new Camera(Constants.DungeonWidth, Constants.DungeonHeight);
            Assert.Equal(21, camera.Width);
            Assert.True(camera.Xpush >= 0 && camera.Ypush >= 0);

            // A layer larger than the dungeon clears to its own size.
            var layer = new Layer(Constants.DungeonWidth + 1, Constants.DungeonHeight + 1);
            layer.ClearOldSquares();
            // The square one past the dungeon's size must register as changed, so clearing has to
            // cover the whole layer and not just the dungeon's area.
            layer.DungeonSquares[Constants.DungeonWidth, Constants.DungeonHeight].character = "#";
            Assert.True(layer.HasChanged(Constants.DungeonWidth, Constants.DungeonHeight));
        }

        [Fact]
        public void ArrowsAndNumberPadMoveAndCountStepsAndAWallBlocks()
        {
            // RightArrow moves to (11,10) and NumPad5 then goes to (11,11), one square down; each
            // step adds one to StepsTaken, giving 2.
            Press(ConsoleKey.RightArrow);
            Press(ConsoleKey.NumPad5);
            Assert.Equal(new Point(11, 11), player.Position);
            Assert.Equal(2, player.Stats.StatList["StepsTaken"]);

            // The square (1,1) has a wall above it, so UpArrow is refused and StepsTaken stays at
            // 2.
            player.Position = new Point(1, 1);
            Press(ConsoleKey.UpArrow);
            Assert.Equal(new Point(1, 1), player.Position);
            Assert.Equal(2, player.Stats.StatList["StepsTaken"]);
        }

        [Fact]
        public void BumpingIntoAClosedDoorOpensItWithoutMoving()
        {
            var door = new Door(new Point(11, 10));
            door.Open();
            game.PropManager.Add(door);
            game.ForceRedraw();
            // The monster starts four squares past the door, so one turn should bring it from
            // (15,10) to (14,10).
            var monster = MonsterAt(new Point(15, 10));

            Press(ConsoleKey.RightArrow);
            Assert.True(door.IsOpen);
            Assert.Equal(new Point(10, 10), player.Position);
            // Opening the door is the turn: the monsters move.
            Assert.Equal(new Point(14, 10), monster.Position);

            // Now that the door is open, the same key moves the player onto the door's square.
            Press(ConsoleKey.RightArrow);
            Assert.Equal(new Point(11, 10), player.Position);
        }

        [Fact]
        public void MindlessStepsStraightAtTheTargetAndLurkerGoesAroundAWall()
        {
            // A monster other than the Lurker steps straight at its target: from (5,5) toward
            // (10,10) it moves one square on both axes, to (6,6).
            var goblin = game.CreatureManager.Monsters.First(m => m.Name != "Lurker");
            goblin.Position = new Point(5, 5);
            Mindless.MoveToTarget(goblin, new Point(10, 10));
            Assert.Equal(new Point(6, 6), goblin.Position);

            var lurker = game.CreatureManager.Monsters.First(m => m.Name == "Lurker");
            lurker.Position = new Point(20, 20);
            // A wall at (21,21) blocks the diagonal step from (20,20) toward (25,25). The Lurker
            // must still move exactly one square in some direction, without landing on the wall.
            game.PropManager.Add(new Tile(new Point(21, 21), game.Dungeon.Data.Tiles["Wall"]));
            game.ForceRedraw();
            Lurker.MoveToTarget(lurker, new Point(25, 25));
            // hasMoved is the flag that ProcessMonsters reads to decide whether a monster needs
            // another pass.
            Assert.True(lurker.Flags["hasMoved"]);
            Assert.Equal(1, Math.Max(Math.Abs(lurker.X - 20), Math.Abs(lurker.Y - 20)));
            Assert.NotEqual(new Point(21, 21), lurker.Position);
        }

        [Fact]
        public void WithAWeaponThePlayerKillsTheMonsterAndScores()
        {
            // Stepping onto (11,10) picks up the weapon, and the next step right then runs into
            // the monster at (12,10).
            var weapon = WeaponAt(new Point(11, 10));
            Press(ConsoleKey.RightArrow);
            Assert.Same(weapon, player.WeaponSlot);
            var monster = MonsterAt(new Point(12, 10));
            int monsters = game.CreatureManager.Monsters.Count;

            Press(ConsoleKey.RightArrow);
            // One fight kills the monster. OnMonsterDied removes it from the list, the weapon goes
            // from 3 uses to 2, and the kill scores 10.
            Assert.False(monster.Alive);
            Assert.Equal(monsters - 1, game.CreatureManager.Monsters.Count);
            Assert.Equal(2, weapon.UsesRemaining);
            Assert.Equal(1, player.Stats.StatList["MonstersKilled"]);
            Assert.Equal(10, player.Stats.StatList["Score"]);
            Assert.True(game.IsGameActive);
        }

        [Fact]
        public void WithoutAWeaponTheMonsterKillsThePlayerAndTheGameIsLost()
        {
            // Stepping onto a monster without a weapon loses the fight, and the game ends with
            // PlayerHasWon set to false.
            MonsterAt(new Point(11, 10));
            Press(ConsoleKey.RightArrow);
            Assert.False(player.Alive);
            Assert.False(game.IsGameActive);
            Assert.False(game.PlayerHasWon.Value);
        }

        [Fact]
        public void GodModeKeepsTheFightsAway()
        {
            // F9 turns god mode on before the step, so sharing the monster's square does not kill
            // the player.
            Press(ConsoleKey.F9);
            MonsterAt(new Point(11, 10));
            Press(ConsoleKey.RightArrow);
            Assert.True(player.Alive);
        }

        [Fact]
        public void AWeaponIsUsedUpAfterThreeFightsAndTheNextOneHereIsTaken()
        {
            // The first weapon is taken with Get on the player's own square, and then the last
            // weapon in the props is laid on that square. Three fights use up the first weapon,
            // from 3 uses to 0, and it is swapped for the one underfoot.
            var first = WeaponAt(new Point(10, 10));
            ActionHelper.Get(player.Position);
            var second = game.PropManager.Props.OfType<Weapon>().Last();
            second.Position = player.Position;
            for (int i = 0; i < 3; i++)
                ActionHelper.Fight(player, new List<Monster> { MonsterAt(player.Position) });
            Assert.Equal(0, first.UsesRemaining);
            Assert.Same(second, player.WeaponSlot);
        }

        [Fact]
        public void SteppingOnAWeaponTakesItOnlyWithAnEmptyHandAndGAndDPickAndDrop()
        {
            var first = WeaponAt(new Point(11, 10));
            Press(ConsoleKey.RightArrow);
            Assert.Same(first, player.WeaponSlot);
            Assert.Equal(1, player.Stats.StatList["WeaponsGrabbed"]);

            // Once held, the first weapon has left the props, so First returns another weapon;
            // because the hand is full, stepping onto it changes nothing.
            var second = game.PropManager.Props.OfType<Weapon>().First();
            second.Position = new Point(12, 10);
            Press(ConsoleKey.RightArrow);
            Assert.Same(first, player.WeaponSlot);

            // D drops the weapon back into the props, G picks up one from the player's square, and
            // P empties the hand again.
            Press(ConsoleKey.D);
            Assert.Null(player.WeaponSlot);
            Assert.Contains(first, game.PropManager.Props);
            Press(ConsoleKey.G);
            Assert.NotNull(player.WeaponSlot);
            Press(ConsoleKey.P);
            Assert.Null(player.WeaponSlot);
        }

        [Fact]
        public void WaitingLetsTheMonstersMoveButNotThePlayer()
        {
            // The period key spends a turn: the monster closes from (15,10) to (14,10), while the
            // player's position and StepsTaken stay unchanged.
            var monster = MonsterAt(new Point(15, 10));
            Press(ConsoleKey.OemPeriod);
            Assert.Equal(new Point(10, 10), player.Position);
            Assert.Equal(new Point(14, 10), monster.Position);
            Assert.Equal(0, player.Stats.StatList["StepsTaken"]);
        }

        [Fact]
        public void StairsLeadDownAndScoreUntilTheFifthLevelWins()
        {
            // God mode keeps the monsters of the deeper levels out of the way.
            Press(ConsoleKey.F9);
            for (int level = 1; level <= 5; level++)
            {
                // Each level has a single stairwell. The player is put on its left, or on its
                // right when the left square is blocked, and then steps onto it.
                var stairs = game.PropManager.Props.OfType<Stairwell>().Single();
                player.Position = new Point(stairs.X - 1, stairs.Y);
                if (!game.DungeonLevel.IsOKToMove(player.Position))
                    player.Position = new Point(stairs.X + 1, stairs.Y);
                game.ForceRedraw();
                Press(player.X < stairs.X ? ConsoleKey.RightArrow : ConsoleKey.LeftArrow);
                // Going down from levels 1 to 4 starts the next level and keeps the game active,
                // while the fifth descent ends it.
                if (level < 5)
                {
                    Assert.Equal(level + 1, game.CurrentDungeonLevel);
                    Assert.True(game.IsGameActive);
                }
            }
            // The descents add 100 through 500, and the win adds 1000, for 2500 in all.
            Assert.Equal(100 + 200 + 300 + 400 + 500 + 1000, player.Stats.StatList["Score"]);
            Assert.False(game.IsGameActive);
            Assert.True(game.PlayerHasWon.Value);
        }

        [Fact]
        public void SoundAndAnimationSpeedKeysAreSaved()
        {
            Settings.Default.SoundToggle = false;
            Settings.Default.AnimationSpeed = 10;
            // F3 flips sound from off to on, and F4 takes the speed from 10 to 100. Reload reads
            // the saved values back, which shows the keys saved them.
            Press(ConsoleKey.F3);
            Press(ConsoleKey.F4);
            Settings.Default.Reload();
            Assert.True(Settings.Default.SoundToggle);
            Assert.Equal(100, Settings.Default.AnimationSpeed);
            // Sound is switched off and saved again so that later tests run silent.
            Settings.Default.SoundToggle = false;
            Settings.Default.Save();
        }
    }
}

/*
 * Game rules for a turn-based console dungeon game. A base rule set builds the managers, dungeon
 * and player, then on each call to DoLogic checks the player's new tile and moves monsters. A
 * derived rule set reads one input action per turn, flies any active fireball, and runs the look,
 * jump, open, trap and build actions. ProcessInput sets the player's "hasMoved" flag and the
 * processMonsters field, and DoLogic reads them to decide whether the turn did anything.
 * Once-per-level abilities are tracked in player flags, which are cleared when the next level
 * loads.
 */
using System;
using System.Drawing;
using System.Linq;
using RalvaNex.Enums;
using RalvaNex.Helpers.Actions;
using RalvaNex.Managers;
using RalvaNex.Properties;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Entities.Props;
using RalvaNex.Screens;

namespace RalvaNex.RuleSets
{
    /// <summary>
    /// Abstract class that defines the general rules used in Ancient Blade.
    /// </summary>
    public abstract class RuleSet
    {
        /// <summary>
        /// Cached from the creature manager in Initialize after LoadContent has created the player,
        /// so it is null until Initialize has run.
        /// </summary>
        protected Player player;
        /// <summary>
        /// Cached in Initialize alongside player; used to show messages and ask the user for
        /// directions.
        /// </summary>
        protected GameScreen gameScreen;
        
        // This is used so that monsters will not move if player doesn't
        protected bool processMonsters;

        public RuleSet()
        {
        }

        /// <summary>
        /// The order matters: managers first, then a new Dungeon, then content. The player only
        /// exists after LoadContent calls SetupPlayer. AddFlags must run before ResetBools, because
        /// ResetBools writes flags that AddFlags creates.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeManagers();
            GameManager.Instance.Dungeon = new Dungeon();
            LoadContent();

            player = GameManager.Instance.CreatureManager.Player;
            gameScreen = GameManager.Instance.GameScreen;
            AddFlags();
            ResetBools();
        }

        /// <summary>
        /// Hook for derived rule sets to clear their per-level flags; called once at the end of
        /// Initialize.
        /// </summary>
        protected virtual void ResetBools()
        {
        }

        /// <summary>
        /// Creates the flags that DoLogic and ProcessInput read; Add on an existing key would throw
        /// if Flags is a dictionary, so this runs once per Initialize.
        /// </summary>
        protected virtual void AddFlags()
        {
            player.Flags.Add("hasMoved", false);
        }

        /// <summary>
        /// Layers and sound come first, then props are placed on tiles, then the player is put on a
        /// random valid point. Objects are created last, once the player's position is fixed. Stats
        /// are replaced here, so any stats added before this call are lost.
        /// </summary>
        public virtual void LoadContent()
        {
            GameManager.Instance.Dungeon.SetupLayers();
            GameManager.Instance.Dungeon.SetupSound();

            GameManager.Instance.PropManager.PropsToTiles();
            GameManager.Instance.CreatureManager.SetupPlayer(GameManager.Instance.DungeonLevel.GetValidRandomPoint(true));

            GameManager.Instance.CreatureManager.Player.Stats = new Helpers.Stats();
            GameManager.Instance.DungeonLevel.CreateRandomDungeonObjects();
        }

        /// <summary>
        /// Tile checks (collisions, pickups, stairs) run only after a turn in which the player
        /// moved; monsters act only when the input counted as a turn.
        /// </summary>
        public virtual void DoLogic()
        {
            if (player.Flags["hasMoved"])
            {
                CheckNewTile();
            }

            if (processMonsters)
            {
                GameManager.Instance.CreatureManager.ProcessMonsters();
            }
        }
        
        public virtual void ProcessInput()
        {
        }

        /// <summary>
        /// Restarts the game clock after GameManager is initialized, so each new game measures time
        /// from zero.
        /// </summary>
        protected void InitializeManagers()
        {
            GameManager.Instance.Initialize();
            ApplicationManager.Instance.GameTime.Restart();
        }

        /// <summary>
        /// In god mode creature collisions are skipped entirely, so monsters sharing the player's
        /// square have no effect.
        /// </summary>
        protected virtual void CheckNewTile()
        {
            if (!GameManager.Instance.GodMode)
            {
                GameManager.Instance.CreatureManager.CreatureCollisions();
            }
        }
    }

    /// <summary>
    /// This class defines the rules used in Ancient Blade 
    /// </summary>
    public class AncientBladeRuleSet : RuleSet
    {
        public AncientBladeRuleSet()
        {
        }
        #region Ruleset Basics
        /// <summary>
        /// AddStats must follow base.Initialize because base.LoadContent replaces player.Stats with
        /// a fresh object.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            AddStats();
        }

        /// <summary>
        /// Replaces the base flags instead of extending them; "hasMoved" is written later through
        /// the indexer in ProcessInput before DoLogic reads it.
        /// </summary>
        protected override void AddFlags()
        {
            player.Flags.Add("hasJumped", false);
            player.Flags.Add("hasFired", false);
        }

        /// <summary>
        /// Clears the once-per-level jump and fireball abilities at the start of a game.
        /// </summary>
        protected override void ResetBools()
        {
            player.Flags["hasJumped"] = false;
            player.Flags["hasFired"] = false;
        }

        private void AddStats()
        {
            player.Stats.StatList.Add("MonstersKilled", 0);
            player.Stats.StatList.Add("StepsTaken", 0);
            player.Stats.StatList.Add("WeaponsGrabbed", 0);
        }

        /// <summary>
        /// An active fireball is flown to completion before the base logic, so it resolves before
        /// tile checks and monster moves for this turn.
        /// </summary>
        public override void DoLogic()
        {
            Fireball fireball = GameManager.Instance.PropManager.Fireball;
            if (fireball.Active)
            {
                ProcessFireball(fireball);
            }
            base.DoLogic();
        }

        /// <summary>
        /// Blocks in a polling loop until the fireball stops. It stops when it leaves a square the
        /// level allows moving onto, hits a monster, or uses up its range. It advances one square
        /// whenever more than refreshRate milliseconds have passed since the last step. Because
        /// lastTime starts at 0, the first step happens as soon as the clock passes 120 ms.
        /// Example: with range 3 and no monster in the way, it moves at most three squares and then
        /// deactivates.
        /// </summary>
        private static void ProcessFireball(Fireball fireball)
        {
            long lastTime = 0;
            long refreshRate = 120;
            
            while (fireball.Active
                && GameManager.Instance.DungeonLevel.IsOKToMove(fireball.Position))
            {
                if (ApplicationManager.Instance.Time.ElapsedMilliseconds > lastTime + refreshRate)
                {
                    lastTime = ApplicationManager.Instance.Time.ElapsedMilliseconds;
                    // Range is decremented before moving, so a range of n yields at most n steps.
                    fireball.range--;
                    GameManager.Instance.PropManager.Fireball.Move(fireball.Position, fireball.Direction, 1);
                    // Check for monster collisions
                    var monsters = GameManager.Instance.CreatureManager.Monsters.Where(m => m.X == fireball.X && m.Y == fireball.Y).ToList();
                    // Every monster on the fireball's square is killed and the burst shown, and
                    // the fireball is deactivated. Because of this, one shot can kill several
                    // stacked monsters.
                    foreach (Monster monster in monsters)
                    {
                        fireball.KillCreature(monster);
                        GameManager.Instance.PlaySound(SoundList.Battle);
                        // Displays a burst
                        fireball.ImageCharacter = "*";
                        GameManager.Instance.DungeonVisualizer.Flash(fireball, 10, 100);
                        // Turn character into fireball
                        fireball.ImageCharacter = "o";
                        fireball.Color = ConsoleColor.Magenta;

                        fireball.Active = false;
                    }
                    // Exact comparison: the loop condition stops it once Active is false, so range
                    // cannot be decremented past zero here.
                    if (fireball.range == 0)
                    {
                        fireball.Active = false;
                    }

                    GameManager.Instance.ForceRedraw();
                }
            }

            // Deactivating again covers the loop ending because the square was not OK to move
            // onto, and Redraw asks for a normal refresh afterwards.
            GameManager.Instance.PropManager.Fireball.Active = false;
            GameManager.Instance.Redraw = true;
        }

        /// <summary>
        /// Runs after the player moves: collision checks first, then an automatic weapon pickup
        /// when the weapon slot is empty, then stairs. Taking the stairs loads a new level, so it
        /// must come last.
        /// </summary>
        protected override void CheckNewTile()
        {
            base.CheckNewTile();

            // If the player doesn't have a weapon, look to see if one is there & pick up
            var newPosition = new Point(player.X, player.Y);

            if (player.WeaponSlot == null)
            {
                ActionHelper.Get(newPosition);
            }
            TakeStairWell(newPosition);
        }
        #endregion

        #region User Input
        /// <summary>
        /// Dungeon data is loaded before base.LoadContent, so layers, sound, props and the spawn
        /// point are set up from it.
        /// </summary>
        public override void LoadContent()
        {
            // Grabs dungeon data for the game
            GameManager.Instance.Dungeon.LoadData("AncientBlade");
            base.LoadContent();
        }

        /// <summary>
        /// Each flag defaults to true, so any handled action counts as a turn that redraws and lets
        /// monsters act. Branches that should not cost a turn reset processMonsters and "hasMoved"
        /// to false. If no listed action is pushed, the final else clears all three flags, so idle
        /// input neither redraws nor moves monsters.
        /// </summary>
        public override void ProcessInput()
        {
            ActionManager mappedInput = GameManager.Instance.ActionManager;

            // The chained assignment runs right to left: Redraw, then "hasMoved", then
            // processMonsters all become true.
            processMonsters = player.Flags["hasMoved"] = GameManager.Instance.Redraw = true;
            
            // Only the first pushed action with a bound event is raised; the break also stops the
            // scan at a pushed action with no event. The action still falls through to the if-else
            // chain below.
            for (int i = 0; i < mappedInput.ActionMap.Count(); i++)
            {
                if (mappedInput.IsActionPushed((Actions) i))
                {
                    if (mappedInput.ActionMap[i].ActionEvent == null) break;
                    mappedInput.ActionMap[i].ActionEvent(this, new EventArgs());
                    break;
                }
            }
            if (mappedInput.IsActionPushed(Actions.North))
            {
                // Both flags take the result of the move, so a blocked step that opened no door
                // costs no turn.
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.N);
            }
            else if (mappedInput.IsActionPushed(Actions.South))
            {
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.S);
            }
            else if (mappedInput.IsActionPushed(Actions.East))
            {
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.E);
            }
            else if (mappedInput.IsActionPushed(Actions.West))
            {
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.W);
            }
            else if (mappedInput.IsActionPushed(Actions.Jump))
            {
                // Not reset here: DoJump sets the flags itself on success, cancel or an
                // already-used jump.
                DoJump();
            }
            else if (mappedInput.IsActionPushed(Actions.Shoot))
            {
                ShootFireball();
            }
            else if (mappedInput.IsActionPushed(Actions.Pick))
            {
                ActionHelper.Get(player.Position);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.Drop))
            {
                ActionHelper.Put(player.Position);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.Look))
            {
                DoLook();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.Build))
            {
                if (player.WeaponSlot != null && player.WeaponSlot.Name == "Hammer")
                {
                    // Building requires the equipped weapon's Name to be exactly "Hammer"; after
                    // the build menu the turn still counts.
                    gameScreen.DoBuildMenu();
                }
                else
                {
                    gameScreen.ShowMessage("You need a hammer!", true);
                    processMonsters = player.Flags["hasMoved"] = false;
                }
                GameManager.Instance.Redraw = true;
            }
            else if (mappedInput.IsActionPushed(Actions.Trap))
            {
                if (player.WeaponSlot != null)
                {
                    // A trap needs some weapon, and DoTrap consumes it.
                    DoTrap();
                }
                else
                {
                    gameScreen.ShowMessage("You need a weapon!", true);
                    processMonsters = player.Flags["hasMoved"] = false;
                }
                GameManager.Instance.Redraw = true;
            }
            else if (mappedInput.IsActionPushed(Actions.Open))
            {
                // DoOpen decides processMonsters; "hasMoved" stays true, so the tile is checked
                // again.
                DoOpen();
                GameManager.Instance.Redraw = true;
            }
            else if (mappedInput.IsActionPushed(Actions.Wait))
            {
                // Waiting leaves processMonsters true, so monsters act while the player stays put,
                // but tile checks are skipped.
                player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.Quit))
            {
                gameScreen.ShowQuitScreen();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.Help))
            {
                gameScreen.ShowHelpScreen();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.FollowToggle))
            {
                Settings.Default.FollowToggle = ApplicationManager.Instance.ToggleSetting(Settings.Default.FollowToggle);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.SoundToggle))
            {
                Settings.Default.SoundToggle = ApplicationManager.Instance.ToggleSetting(Settings.Default.SoundToggle);
                // Only the sound setting is saved right away; the follow toggle is changed in
                // memory only.
                Settings.Default.Save();
                ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                processMonsters = player.Flags["hasMoved"] = false;
            }
           
            else if (mappedInput.IsActionPushed(Actions.ToggleGodMode))
            {
                GameManager.Instance.GodMode = ApplicationManager.Instance.ToggleSetting(GameManager.Instance.GodMode);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (mappedInput.IsActionPushed(Actions.ChangeAnimationSpeed))
            {
                ApplicationManager.Instance.ChangeAnimSpeed();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else
            {
                processMonsters = player.Flags["hasMoved"] = false;
                GameManager.Instance.Redraw = false;
            }
        }

        /// <summary>
        /// This method allows the player to look at a point on the map
        /// </summary>
        private void DoLook()
        {
            bool doCheck = false;
            bool lookMenu = true;
            Tile lookTile = GameManager.Instance.PropManager.LookTile;
            lookTile.Active = true;
            // We start at the player's position
            lookTile.Position = player.Position;

            // Logic to allow you to look at and around the map
            while (lookMenu)
            {
                ActionManager mappedInput = GameManager.Instance.ActionManager;
                gameScreen.GetInput();
                if (mappedInput.IsActionPushed(Actions.North))
                {
                    lookTile.Y -= 1;
                    doCheck = true;
                }
                else if (mappedInput.IsActionPushed(Actions.South))
                {
                    lookTile.Y += 1;
                    doCheck = true;
                }
                else if (mappedInput.IsActionPushed(Actions.East))
                {
                    lookTile.X += 1;
                    doCheck = true;
                }
                else if (mappedInput.IsActionPushed(Actions.West))
                {
                    lookTile.X -= 1;
                    doCheck = true;
                }
                else if (mappedInput.IsActionPushed(Actions.Quit) || mappedInput.IsActionPushed(Actions.Look))
                {
                    lookMenu = false;
                }
                // doCheck is reset after use, so an input that only exits, or an unmapped key,
                // does not repeat the message.
                if (doCheck)
                {
                    lookTile.Position = DungeonLevel.ClampToDungeon(lookTile.Position, false);
                    var tile = (Tile)GameManager.Instance.DungeonLevel.GetTopTile(lookTile.Position);
                    lookTile.ImageCharacter = tile.ImageCharacter;
                    lookTile.Description = tile.Description;
                    lookTile.Color = ConsoleColor.Blue;
                    lookTile.Background =ConsoleColor.DarkCyan;
                    string description = Strings.MysteryObject;
                    if (tile.Description != null)
                    {
                        description = tile.Description;
                    }
                    gameScreen.ClearMessages();
                    gameScreen.ShowMessage(description, false);
                    GameManager.Instance.ForceRedraw();
                    doCheck = false;
                }
            }
            // Hides the look marker and redraws so the map shows the real tiles again.
            lookTile.Active = false;
            GameManager.Instance.ForceRedraw();
        }

        /// <summary>
        /// This method draws a fireball
        /// </summary>
        private void ShootFireball()
        {
            ActionManager mappedInput = GameManager.Instance.ActionManager;
            // Checks if user has a spell for that
            if (player.Flags["hasFired"])
            {
                gameScreen.ShowMessage(Strings.Used, true);
                processMonsters = player.Flags["hasMoved"] = false;
                return;
            }
            var direction = gameScreen.GetDirectionFromUser();

            if (direction != Direction.Wait && !player.Flags["hasFired"])
            {
                ActionHelper.ShootFireball(player.Position, direction);
                player.Flags["hasFired"] = true;
            }
            // Do nothing, get them out of the spell
            else if (direction == Direction.Wait)
            {
                processMonsters = player.Flags["hasMoved"] = false;
            }
        }
        
        /// <summary>
        /// This method allows the player to jump. It produces a visual effect and changes player position if legal 
        /// </summary>
        private void DoJump()
        {
            ActionManager mappedInput = GameManager.Instance.ActionManager;
            if (player.Flags["hasJumped"])
            {
                gameScreen.ShowMessage(Strings.Used, true);
                processMonsters = player.Flags["hasMoved"] = false;
                return;
            }
            bool doJump = true;

            while (doJump)
            {
                var direction = gameScreen.GetDirectionFromUser();
                if (direction != Direction.Wait)
                {
                    // Moves Constants.JumpDistance squares in one call instead of stepping through
                    // the squares between.
                    player.Flags["hasJumped"] = player.Flags["hasMoved"] = processMonsters = player.MovePlayer(direction, Constants.JumpDistance);
                    doJump = false;
                }
                else if (mappedInput.IsActionPushed(Actions.Quit) || mappedInput.IsActionPushed(Actions.Jump))
                {
                    doJump = player.Flags["hasMoved"] = processMonsters = false;
                }
            }
        }

        /// <summary>
        /// This method moves the player on the map
        /// </summary>
        private bool MovePlayer(Direction direction)
        {
            var success = player.MovePlayer(direction, 1);
            if (!success)
            {
                var newPoint = DungeonLevel.GetNewPosition(player.Position, direction, 1);
                if (GameManager.Instance.DungeonLevel.SquareContainsTile(newPoint, typeof(Door)))
                {
                    // SquareContainsTile has just confirmed a Door on this square, so
                    // FirstOrDefault is expected to find one.
                    var door = GameManager.Instance.DungeonLevel.GetTiles(newPoint).OfType<Door>().FirstOrDefault();
                    door.Open();
                    // Moved-Success 
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// This method is a helper method that changes dungeon level
        /// </summary>
        private void MoveToNextLevel()
        {
            player.Flags["hasJumped"] = false;
            player.Flags["hasFired"] = false;
            GameManager.NextLevel();
            processMonsters = false;
        }

        /// <summary>
        /// This method produces a trap on the map, or sets or disarms the one already there
        /// </summary>
        private void DoTrap()
        {
            if (GameManager.Instance.DungeonLevel.SquareContainsTile(player.Position, typeof(Trap)))
            {
                var trap = GameManager.Instance.DungeonLevel.GetTiles(player.Position).OfType<Trap>().FirstOrDefault();
                if (trap.IsSet)
                {
                    trap.Disarm();
                }
                else
                {
                    trap.Set();
                }
            }
            // If there is no trap on the player's location, allow them to place one
            else
            {
                GameManager.Instance.PropManager.Add(new Trap(player.Position));
            }
            player.RemoveWeapon();
        }

        /// <summary>
        /// This method opens a door
        /// </summary>
        private void DoOpen()
        {
            // Asks for a direction and opens the first Door on the neighbouring square. Monsters
            // act only if a door was found, and Quit or Jump cancels without a turn.
            ActionManager mappedInput = GameManager.Instance.ActionManager;
            bool doOpen = true;

            while (doOpen)
            {
                var direction = gameScreen.GetDirectionFromUser();
                if (direction != Direction.Wait)
                {
                    var point = DungeonLevel.GetNewPosition(player.Position, direction, 1);
                    var tile = GameManager.Instance.DungeonLevel.GetTiles(point).OfType<Door>().FirstOrDefault();
                    if (tile != null)
                    {
                        tile.Open();
                        processMonsters = true;
                    }
                    else
                    {
                        processMonsters = false;
                    }
                    doOpen = false;
                }
                else if (mappedInput.IsActionPushed(Actions.Quit) || mappedInput.IsActionPushed(Actions.Jump))
                {
                    doOpen = player.Flags["hasMoved"] = processMonsters = false;
                }
            }
        }

        /// <summary>
        /// Reaching a stairwell on level 5 or higher ends the game; below that it loads the next
        /// level. Example: standing on the stairs at level 3 moves to level 4, and at level 5 sets
        /// gameOver.
        /// </summary>
        private void TakeStairWell(Point newPosition)
        {
            // Only the Prop layer is checked, so a stairwell on another layer is ignored.
            var tileOn = GameManager.Instance.DungeonLevel.GetTile(newPosition, Layers.Prop);
            // check the current tile, and go to the next dungeon level
            if (tileOn is Stairwell)
            {
                if (GameManager.Instance.CurrentDungeonLevel >= 5)
                {
                    GameManager.Instance.gameOver = true;
                }
                else
                {
                    MoveToNextLevel();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// This class defines the ruleset for the fireball game
    /// </summary>
    public class FireballRuleSet
    {
        public FireballRuleSet()
        {
        }
    }
}

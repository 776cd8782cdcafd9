/*
 * Applies the default game rules to one player's turn. Setup adds a "hasJumped" flag and a
 * "MonstersKilled" stat to the player. ProcessInput maps the pushed action to a move, jump, pick,
 * drop, look or toggle. Each branch sets processMonsters and the player's "hasMoved" flag, which
 * decide whether the turn counts and monsters act. After the player lands on a new tile,
 * CheckNewTile may pick up an item and take a stairwell to the next level or end the game. The
 * player, dungeonScreen and processMonsters members come from the RuleSet base class and are
 * shared by every method here.
 */
using System;
using System.Drawing;
using System.Linq;
using RalvaNex.Entities;
using RalvaNex.Entities.Items.Wearables;
using RalvaNex.Entities.Monsters;
using RalvaNex.Entities.Props;
using RalvaNex.Enums;
using RalvaNex.Helpers.Actions;
using RalvaNex.Managers;
using RalvaNex.Properties;
using Constants = RalvaNex.Constants;
using RalvaNex.Entities.Items;

namespace RalvaNex.RuleSets
{
    public class Vanilla : RuleSet
    {
        public Vanilla()
        {
            
        }

        /// <summary>
        /// Runs the base setup first, then adds the kill counter stat.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            AddStats();

        }

        /// <summary>
        /// Registers the once-per-level jump flag that DoJump checks and that ResetBools and
        /// MoveToNextLevel clear.
        /// </summary>
        protected override void AddFlags()
        {
            player.Flags.Add("hasJumped", false);
        }

        protected override void ResetBools()
        {
            player.Flags["hasJumped"] = false;
        }

        private void AddStats()
        {
            player.Stats.StatList.Add("MonstersKilled", 0);
        }

        public override void DoLogic()
        {
            base.DoLogic();
        }

        #region Protected Methods

        /// <summary>
        /// Items are picked up automatically only while the weapon slot is empty, and the stairwell
        /// check runs after that pickup.
        /// </summary>
        protected override void CheckNewTile()
        {
            base.CheckNewTile();
            var position = new Point(player.X, player.Y);
            if (player.WeaponSlot == null)
                ActionHelper.Get(position);
            TakeStairWell(position);
        }

        #endregion Protected Methods

        public override void LoadContent()
        {
            // Loads the dungeon data set named "Vanilla" before the base content loads.
            GameManager.Instance.Dungeon.LoadData("Vanilla");

            base.LoadContent();
        }

        #region Public Methods

        public override void ProcessInput()
        {
           ActionManager action = GameManager.Instance.ActionManager;

            // Starts from the assumption that the turn counts and the screen needs a redraw; every
            // branch below that is not a real move turns these off again.
            processMonsters = player.Flags["hasMoved"] =  GameManager.Instance.Redraw = true;

            // "replaces" quit, func keys
            for (int i = 0; i < action.ActionMap.Count(); i++)
            {
                // Stops at the first pushed action: if it has an event attached, that event runs.
                // Either way, the action can still match one of the branches below.
                if (action.IsActionPushed((Actions)i))
                {
                    if (action.ActionMap[i].ActionEvent == null)
                        break;

                    action.ActionMap[i].ActionEvent.Invoke(this, new EventArgs());
                    break;
                }
            }


            if (action.IsActionPushed(Actions.North))
            {
                // The move result feeds both flags, so bumping into a wall uses no turn and
                // monsters stay still, while opening a door counts as a move.
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.N);

            }
            else if (action.IsActionPushed(Actions.South))
            {
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.S);

            }
            else if (action.IsActionPushed(Actions.East))
            {
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.E);

            }
            else if (action.IsActionPushed(Actions.West))
            {
                player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.W);

            }
            else if (action.IsActionPushed(Actions.Jump))
            {
                // DoJump sets processMonsters and hasMoved itself, depending on whether the jump
                // happened.
                DoJump();

            }
            else if (action.IsActionPushed(Actions.Pick))
            {
                // Picking up an item takes no turn, so monsters do not act afterwards.
                ActionHelper.Get(player.Position);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.Drop))
            {
                ActionHelper.Put(player.Position);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.Look))
            {
                DoLook();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.Wait))
            {
                // Waiting leaves processMonsters true, so monsters still act even though the
                // player did not move.
                player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.Quit))
            {
                dungeonScreen.ShowQuitScreen();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.Help))
            {
                dungeonScreen.ShowHelpScreen();
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.FollowToggle))
            {
                // toggle the follow
                Settings.Default.FollowToggle =
                    ApplicationManager.Instance.ToggleSetting(Settings.Default.FollowToggle);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.SoundToggle))
            {
                // toggle the sound
                Settings.Default.SoundToggle =
                    ApplicationManager.Instance.ToggleSetting(Settings.Default.SoundToggle);
                // Only the sound setting is saved to disk right away; the follow and god mode
                // toggles just change the value in memory.
                Settings.Default.Save();
                ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.ToggleGodMode))
            {
                // toggle god mode
                GameManager.Instance.GodMode =
                    ApplicationManager.Instance.ToggleSetting(GameManager.Instance.GodMode);
                processMonsters = player.Flags["hasMoved"] = false;
            }
            else if (action.IsActionPushed(Actions.ChangeAnimationSpeed))
            {
                ApplicationManager.Instance.ChangeAnimSpeed();
                processMonsters = player.Flags["hasMoved"] = false;
            }

            else
            {
                // no command found
                processMonsters = player.Flags["hasMoved"] = GameManager.Instance.Redraw = false;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Runs a blocking loop that moves the shared LookTile cursor one square per key press
        /// until Quit or Look is pushed. After each move the cursor copies the glyph and
        /// description of the top tile under it and is drawn blue on dark cyan. The message shows
        /// "Name: Description", falling back to the mystery-object text when the tile has no name.
        /// For example, a tile with no name and the description "x" shows the mystery text followed
        /// by ": x".
        /// </summary>
        private void DoLook()
        {
            bool moved = false;
            bool doLook = true;
            Tile t = GameManager.Instance.PropManager.LookTile;
            t.Active = true;
            // The cursor always starts on the player's square.
            t.Position = player.Position;
            while (doLook)
            {
                ActionManager action = GameManager.Instance.ActionManager;
                dungeonScreen.GetInput();
                if (action.IsActionPushed(Actions.North))
                {
                    t.Y--;
                    moved = true;
                }
                else if (action.IsActionPushed(Actions.South))
                {
                    t.Y++;
                    moved = true;
                }
                else if (action.IsActionPushed(Actions.East))
                {
                    t.X++;
                    moved = true;
                }
                else if (action.IsActionPushed(Actions.West))
                {
                    t.X--;
                    moved = true;
                }
                else if (action.IsActionPushed(Actions.Quit) || action.IsActionPushed(Actions.Look))
                {
                    doLook = false;
                }

                if (moved)
                {
                    // The position is clamped before the lookup so that GetTopTile never gets a
                    // square outside the dungeon.
                    t.Position = DungeonLevel.ClampToDungeon(t.Position, false);
                    var newTopTile = (Tile) GameManager.Instance.DungeonLevel.GetTopTile(t.Position);

                    t.ImageCharacter = newTopTile.ImageCharacter;
                    t.Description = newTopTile.Description;
                    t.Color = ConsoleColor.Blue;
                    t.Background = ConsoleColor.DarkCyan;

                    string description = Strings.MysteryObject;
                    if (newTopTile.Name != null)
                        description = newTopTile.Name;
                    if (newTopTile.Description != null)
                    {
                        description += ": ";
                        description += newTopTile.Description;
                    }

                    dungeonScreen.ClearMessages();
                    dungeonScreen.ShowMessage(description, false);
                    GameManager.Instance.ForceRedraw();
                    // Resetting moved stops a key press that did not move the cursor, such as one
                    // that ends the loop, from repeating the lookup.
                    moved = false;
                }
            }

            // Hides the cursor and redraws so the look highlight disappears when the mode ends.
            t.Active = false;
            GameManager.Instance.ForceRedraw();
        }

        /// <summary>
        /// Allows one jump of Constants.JumpDistance squares per level. A second attempt shows the
        /// "used" message and costs no turn.
        /// </summary>
        private void DoJump()
        {
            ActionManager action = GameManager.Instance.ActionManager;

            if (player.Flags["hasJumped"])
            {
                dungeonScreen.ShowMessage(Strings.Used, true);
                processMonsters = player.Flags["hasMoved"] = false;
                return;
            }

            bool waitForInput = true;
            // Asks for a direction until one is given, or until Quit or Jump cancels the jump
            // without using a turn.
            while (waitForInput)
            {
                Direction direction = dungeonScreen.GetDirectionFromUser();
                if (direction != Direction.Wait)
                {
                    // hasJumped is set only from the move result, so a blocked jump keeps the jump
                    // available.
                    player.Flags["hasJumped"] = player.Flags["hasMoved"] =
                        processMonsters = player.MovePlayer(direction, Constants.JumpDistance);
                    waitForInput = false;
                }
                else if (action.IsActionPushed(Actions.Quit) || action.IsActionPushed(Actions.Jump))
                {
                    processMonsters =
                        player.Flags["hasMoved"] = waitForInput = false;
                }
            }
        }

        /// <summary>
        /// Tries a one-square step. If the step is blocked and the target square holds a Door, the
        /// first such door is opened and the step counts as a move, but the player stays in place.
        /// </summary>
        private bool MovePlayer(Direction direction)
        {
            bool moved = player.MovePlayer(direction, 1);
            if (!moved)
            {
                Point newPosition = DungeonLevel.GetNewPosition(player.Position, direction, 1);
                if (GameManager.Instance.DungeonLevel.SquareContainsTile(newPosition, typeof (Door)))
                {
                    var door =
                        GameManager.Instance.DungeonLevel.GetTiles(newPosition).OfType<Door>().FirstOrDefault();
                    door.Open();
                    moved = true;
                }
            }

            return moved;
        }

        
        private void MoveToNextLevel()
        {
            // The jump becomes available again on each new level.
            player.Flags["hasJumped"] = false;
            GameManager.NextLevel();
            // Keeps the monsters of the new level from acting on the turn the player arrives.
            processMonsters = false;
            dungeonScreen.DrawTitle();
        }

        private void TakeStairWell(Point newPosition)
        {
            if (GameManager.Instance.DungeonLevel.GetTile(newPosition, Layers.Prop) is Stairwell)
            {
                // Depth 5 and beyond ends the game. A stairwell on level 4 leads to the next
                // level, while one on level 5 sets gameOver.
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

        
        
        #endregion Private Methods
    }
}

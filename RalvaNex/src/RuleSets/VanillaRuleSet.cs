/*
 * Plays the standard rule set: it loads the "Vanilla" dungeon data, adds score and counter stats
 * to the player, and binds the four direction actions to moves that also open doors by bumping
 * into them. Each turn, ProcessInput first fires the handlers of every pushed action. It then runs
 * one other action only if no move happened, and leaves processMonsters telling the base class
 * whether monsters act. After a move, CheckNewTile picks up a weapon if the player has none, then
 * takes any stairwell: it scores the level and either ends the game from level 5 on or loads the
 * next level. hasJumped allows one jump per level, and levelCleared makes LevelCleared fire once
 * per level.
 */
namespace RalvaNex.RuleSets
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Xml.Serialization;
    using RalvaNex.Enums;
    using RalvaNex.Entities;
    using RalvaNex.Helpers;
    using RalvaNex.Helpers.Actions;
    using RalvaNex.Helpers.Visualizer;
    using RalvaNex.Managers;
    using RalvaNex.Properties;
    using RalvaNex.Entities.Creatures;
    using RalvaNex.Entities.Props;

    public class VanillaRuleSet : RuleSet
    {
        #region Variables

        /// <summary>
        /// Set once LevelCleared has fired for the current level, so DoLogic raises it only once;
        /// MoveToNextLevel clears it again.
        /// </summary>
        private bool levelCleared;

        #endregion Variables

        #region Events

        /// <summary>
        /// Raised when the player stands on a stairwell, before the score bonus and the level
        /// change; both events start with an empty delegate, so they can be raised without a null
        /// check.
        /// </summary>
        public event EventHandler ExitLevel = delegate { };
        /// <summary>
        /// Raised from DoLogic on the first turn with no monsters left on the level.
        /// </summary>
        public event EventHandler LevelCleared = delegate { };

        #endregion Events

        #region Functions

        #region Public

        public VanillaRuleSet()
            : base()
        {
        }

        /// <summary>
        /// Each += adds another subscription, so calling this twice would make one key press run
        /// the move handler twice.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.AddStats();

            // Only the four directions are wired to handlers here; the one-shot actions are
            // handled by the IsActionPushed chain in ProcessInput.
            GameManager.Instance.ActionManager.ActionMap[(int)Actions.North].ActionEvent += new ActionManager.ActionHandler(this.GoNorth);
            GameManager.Instance.ActionManager.ActionMap[(int)Actions.East].ActionEvent += new ActionManager.ActionHandler(this.GoEast);
            GameManager.Instance.ActionManager.ActionMap[(int)Actions.West].ActionEvent += new ActionManager.ActionHandler(this.GoWest);
            GameManager.Instance.ActionManager.ActionMap[(int)Actions.South].ActionEvent += new ActionManager.ActionHandler(this.GoSouth);
        }

        /// <summary>
        /// hasJumped tracks the single jump allowed per level; DoJump sets it and MoveToNextLevel
        /// clears it.
        /// </summary>
        protected override void AddFlags()
        {
            this.player.Flags.Add("hasJumped", false);
        }

        protected override void ResetBools()
        {
            this.player.Flags["hasJumped"] = false;
        }

        /// <summary>
        /// Each counter is paired with the event that updates it: kills from the creature manager,
        /// steps from the player's Moved event, and weapon swaps from WeaponChanged.
        /// </summary>
        private void AddStats()
        {
            this.player.Stats.StatList.Add("Score", 0);
            this.player.Stats.StatList.Add("MonstersKilled", 0);
            GameManager.Instance.CreatureManager.MonsterKilled += new EventHandler(this.OnKill);

            this.player.Stats.StatList.Add("StepsTaken", 0);
            this.player.Moved += new EventHandler(this.OnMove);

            this.player.Stats.StatList.Add("WeaponsGrabbed", 0);
            this.player.WeaponChanged += new EventHandler(this.OnWeaponChanged);
        }

        public override void DoLogic()
        {
            // Fires once when the monster count first reaches zero; after the last kill,
            // levelCleared stays set, so later turns with zero monsters stay quiet until the next
            // level.
            if (GameManager.Instance.CreatureManager.Monsters.Count == 0 && !this.levelCleared)
            {
                this.LevelCleared(this, EventArgs.Empty);
                this.levelCleared = true;
            }

            base.DoLogic();
        }

        protected override void CheckNewTile()
        {
            // Order matters: the weapon is picked up from the current tile before a stairwell can
            // move the player to a new level.
            base.CheckNewTile();
            this.AutoPick();
            this.TakeStairWell();
        }

        private void AutoPick()
        {
            // Picks up only while the weapon slot is empty, so an armed player walks over weapons
            // without grabbing them.
            if (this.player.WeaponSlot == null)
            {
                ActionHelper.Get(this.player.Position);
            }
        }

        public override void LoadContent()
        {
            GameManager.Instance.Dungeon.LoadData("Vanilla");
            base.LoadContent();
        }

        public override void ProcessInput()
        {
            ActionManager aM = GameManager.Instance.ActionManager;

            // The turn starts out assuming nothing happens; a direction handler or OnMove sets
            // hasMoved back to true.
            this.processMonsters = this.player.Flags["hasMoved"] = GameManager.Instance.Redraw = false;

            // Every pushed action has its ActionEvent fired, which for the four directions runs
            // GoNorth and its siblings through MovePlayer.
            for (int i = 0; i < aM.ActionMap.Count(); i++)
            {
                if (aM.IsActionPushed((Actions)i))
                {
                    aM.ActionMap[i].ActionEvent(this, new EventArgs());
                }
            }

            // By default monsters act and the screen redraws; the branches below turn this off for
            // actions that should not cost a turn.
            this.processMonsters = GameManager.Instance.Redraw = true;

            // A real move, or a door opened by bumping into it, has already set hasMoved, so the
            // one-shot actions below are skipped for that turn.
            if (this.player.Flags["hasMoved"])
            {
                this.processMonsters = GameManager.Instance.Redraw = true;
            }
            else if (aM.IsActionPushed(Actions.Jump))
            {
                // DoJump sets processMonsters and hasMoved itself, from whether the jump landed.
                this.DoJump();
            }
            else if (aM.IsActionPushed(Actions.Pick))
            {
                // Picking up, dropping, looking and the screen and setting toggles below cost no
                // turn, so monsters are held back.
                ActionHelper.Get(this.player.Position);
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.Drop))
            {
                ActionHelper.Put(this.player.Position);
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.Look))
            {
                this.DoLook();
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.Wait))
            {
                // Waiting leaves processMonsters true, so the monsters get their turn while the
                // player stays put.
                this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.Quit))
            {
                this.gameScreen.ShowQuitScreen();
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.Help))
            {
                this.gameScreen.ShowHelpScreen();
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.FollowToggle))
            {
                Settings.Default.FollowToggle = ApplicationManager.Instance.ToggleSetting(Settings.Default.FollowToggle);
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.SoundToggle))
            {
                Settings.Default.SoundToggle = ApplicationManager.Instance.ToggleSetting(Settings.Default.SoundToggle);
                // The sound toggle is saved at once; the follow toggle above is not saved in this
                // method.
                Settings.Default.Save();
                ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.ToggleGodMode))
            {
                GameManager.Instance.GodMode = ApplicationManager.Instance.ToggleSetting(GameManager.Instance.GodMode);
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else if (aM.IsActionPushed(Actions.ChangeAnimationSpeed))
            {
                ApplicationManager.Instance.ChangeAnimSpeed();
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else
            {
                // No handled action was pushed: nothing moves, monsters wait and the screen is not
                // redrawn.
                this.processMonsters = this.player.Flags["hasMoved"] = GameManager.Instance.Redraw = false;
            }
        }

        /// <summary>
        /// Runs its own input loop, so the cursor moves without passing turns; a tile is described
        /// only after the first cursor move, and Look or Quit ends the loop.
        /// </summary>
        private void DoLook()
        {
            bool redraw = false;
            bool doLook = true;

            Tile look = GameManager.Instance.PropManager.LookTile;
            // The shared LookTile is drawn while Active and is hidden again after the loop.
            look.Active = true;

            look.Position = this.player.Position;

            while (doLook)
            {
                var aM = GameManager.Instance.ActionManager;

                this.gameScreen.GetInput();

                if (aM.IsActionPushed(Actions.North))
                {
                    look.Y -= 1;
                    redraw = true;
                }
                else if (aM.IsActionPushed(Actions.South))
                {
                    look.Y += 1;
                    redraw = true;
                }
                else if (aM.IsActionPushed(Actions.East))
                {
                    look.X += 1;
                    redraw = true;
                }
                else if (aM.IsActionPushed(Actions.West))
                {
                    look.X -= 1;
                    redraw = true;
                }
                else if (aM.IsActionPushed(Actions.Quit))
                {
                    doLook = false;
                }
                else if (aM.IsActionPushed(Actions.Look))
                {
                    doLook = false;
                }

                if (redraw)
                {
                    // Clamping keeps the cursor inside the dungeon, so pushing against an edge
                    // describes the edge tile again.
                    look.Position = DungeonLevel.ClampToDungeon(look.Position, false);

                    Tile lookTile = (Tile)GameManager.Instance.DungeonLevel.GetTopTile(look.Position);
                    look.Name = lookTile.Name;
                    look.ImageCharacter = lookTile.ImageCharacter;
                    look.Description = lookTile.Description;
                    look.Color = ConsoleColor.Blue;
                    look.Background = ConsoleColor.DarkCyan;

                    // Example: a tile named "Door" with the description "Closed" gives "Door:
                    // Closed"; with no name the MysteryObject text is used and the description is
                    // still appended.
                    string message = Strings.MysteryObject;

                    if (lookTile.Name != null)
                    {
                        message = lookTile.Name;
                    }

                    if (lookTile.Description != null)
                    {
                        message += ": ";
                        message += lookTile.Description;
                    }

                    this.gameScreen.ClearMessages();
                    this.gameScreen.ShowMessage(message);

                    GameManager.Instance.ForceRedraw();
                    redraw = false;
                }
            }

            look.Active = false;
            GameManager.Instance.ForceRedraw();
        }

        /// <summary>
        /// Allows one jump per level, and the loop makes a single pass. A direction tries a move of
        /// JumpDistance squares and, only if it succeeds, uses up the jump and gives monsters a
        /// turn; choosing Wait cancels without using the jump.
        /// </summary>
        private void DoJump()
        {
            var aM = GameManager.Instance.ActionManager;

            if (this.player.Flags["hasJumped"])
            {
                // A repeated jump on the same level is refused and costs no turn.
                this.gameScreen.ShowMessage(Strings.Used, true);
                this.processMonsters = this.player.Flags["hasMoved"] = false;
            }
            else
            {
                bool waitForInput = true;
                while (waitForInput)
                {
                    Direction direction = this.gameScreen.GetDirectionFromUser();
                    if (direction != Direction.Wait)
                    {
                        this.player.Flags["hasJumped"] = this.player.Flags["hasMoved"] = this.processMonsters = this.player.MovePlayer(direction, Constants.JumpDistance);
                        waitForInput = false;
                    }
                    else
                    {
                        waitForInput = this.processMonsters = this.player.Flags["hasMoved"] = false;
                        this.gameScreen.ClearMessages();
                    }
                }
            }
        }

        /// <summary>
        /// Tries a one-square step; if that fails and the target square holds a door, the first
        /// door there is opened and the bump counts as a move, so monsters still take their turn.
        /// </summary>
        private bool MovePlayer(Direction direction)
        {
            this.gameScreen.ClearMessages();

            bool moved = this.player.MovePlayer(direction, 1);

            if (!moved)
            {
                Point newPosition = DungeonLevel.GetNewPosition(this.player.Position, direction, 1);
                if (GameManager.Instance.DungeonLevel.SquareContainsTile(newPosition, typeof(Door)))
                {
                    // SquareContainsTile has just confirmed a Door on this square, so
                    // FirstOrDefault finds one here.
                    GameManager.Instance.DungeonLevel.GetTiles(newPosition).OfType<Door>().FirstOrDefault().Open();
                    moved = true;
                }
            }

            return moved;
        }

        /// <summary>
        /// Clears the per-level flags before NextLevel builds the new level, and keeps monsters
        /// from acting on the arrival turn.
        /// </summary>
        private void MoveToNextLevel()
        {
            this.player.Flags["hasJumped"] = false;
            this.levelCleared = false;
            GameManager.NextLevel();
            this.processMonsters = false;
            this.gameScreen.DrawTitle();
        }

        private void TakeStairWell()
        {
            if (GameManager.Instance.DungeonLevel.GetTile(this.player.Position, Layers.Prop) is Stairwell)
            {
                this.ExitLevel(this, EventArgs.Empty);

                // The score bonus grows with depth: leaving level 3 adds 300.
                this.player.Stats.StatList["Score"] += GameManager.Instance.CurrentDungeonLevel * 100;

                // From level 5 on the game ends instead: leaving level 5 adds 500 plus 1000, 1500
                // in all.
                if (GameManager.Instance.CurrentDungeonLevel >= 5)
                {
                    GameManager.Instance.gameOver = true;
                    this.player.Stats.StatList["Score"] += 1000;
                }
                else
                {
                    this.MoveToNextLevel();
                }
            }
        }

        #endregion Public

        #region Events

        /// <summary>
        /// Besides counting the step, this marks the turn as a move so monsters act, for any move
        /// the player object reports through Moved.
        /// </summary>
        private void OnMove(object sender, EventArgs e)
        {
            this.player.Stats.StatList["StepsTaken"]++;
            this.player.Flags["hasMoved"] = this.processMonsters = true;
        }

        private void OnKill(object sender, EventArgs e)
        {
            // The sender is cast to Creature to get its name.
            this.gameScreen.ShowMessage(this.player.Name + " kills " + ((Creature)sender).Name);

            this.player.Stats.StatList["MonstersKilled"]++;
            // Each kill scores ten times the level number, for example 20 on level 2.
            this.player.Stats.StatList["Score"] += GameManager.Instance.CurrentDungeonLevel * 10;
        }

        private void OnWeaponChanged(object sender, EventArgs e)
        {
            this.player.Stats.StatList["WeaponsGrabbed"]++;
        }

        #endregion Events

        #region Actions

        private void GoNorth(object sender, EventArgs e)
        {
            // The move result becomes hasMoved, which ProcessInput checks to skip its one-shot
            // actions.
            this.player.Flags["hasMoved"] = this.MovePlayer(Direction.N);
        }

        private void GoSouth(object sender, EventArgs e)
        {
            this.player.Flags["hasMoved"] = this.MovePlayer(Direction.S);
        }

        private void GoWest(object sender, EventArgs e)
        {
            this.player.Flags["hasMoved"] = this.MovePlayer(Direction.W);
        }

        private void GoEast(object sender, EventArgs e)
        {
            this.player.Flags["hasMoved"] = this.MovePlayer(Direction.E);
        }

        #endregion Actions

        #endregion Functions
    }
}

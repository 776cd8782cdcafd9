/*
 * Defines a rule set whose turn logic is driven by player.Flags and the inherited processMonsters
 * field. The player gets one-use flags for jump and fireball and zeroed stat counters. Each turn
 * DoLogic first runs any active fireball to completion, then the base logic. ProcessInput turns
 * the pressed action into one command, and each command sets processMonsters and hasMoved to say
 * whether the turn counts and whether monsters act. Stepping onto a stairwell either loads the
 * next level, resetting the one-use flags, or ends the game from level 5 on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures.Items;
using RalvaNex.Enums;
using RalvaNex.Managers;
using System.Drawing;
using RalvaNex.Helpers.Generators;
using RalvaNex.Helpers.Generators.DungeonLevels;
using System.ComponentModel;
using RalvaNex.Properties;
using SelvoDex;
using RalvaNex.Interfaces;
using RalvaNex.Entities.Creatures;
using RalvaNex.Helpers.Actions;
using RalvaNex.Helpers;
using RalvaNex.Entities.Props;

namespace RalvaNex.RuleSets
{
  public class AncientBlade : RuleSet
  {
    public AncientBlade()
    {
    }

    /// <summary>
    /// The stat counters are added only after base initialization has run.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      AddStats();
    }

    /// <summary>
    /// Each flag marks whether its ability has been used on this level. The flags are cleared in
    /// ResetBools and again before each level change.
    /// </summary>
    protected override void AddFlags()
    {
      player.Flags.Add("hasJumped", false);
      player.Flags.Add("hasFired", false);
    }

    protected override void ResetBools()
    {
      player.Flags["hasJumped"] = false;
      player.Flags["hasFired"] = false;
    }

    /// <summary>
    /// Every counter starts at zero.
    /// </summary>
    private void AddStats()
    {
      player.Stats.StatList.Add("MonstersKilled", 0);
      player.Stats.StatList.Add("StepsTaken", 0);
      player.Stats.StatList.Add("WeaponsGrabbed", 0);
    }
    /// <summary>
    /// ProcessFireball blocks until the fireball stops, so the base logic only runs after the whole
    /// flight has finished.
    /// </summary>
    public override void DoLogic()
    {
      Entities.Props.Fireball fireball = GameManager.Instance.PropManager.Fireball;
      if (fireball.Active)
        ProcessFireball(fireball);
      base.DoLogic();
    }

    /// <summary>
    /// Busy-waits on the application clock and advances the fireball one square each time more than
    /// 120 ms have passed since the last step. Because LastBarrierCheck starts at 0, the first step
    /// happens almost at once. The loop ends when the fireball goes inactive or its position is no
    /// longer a legal square. For example, with range 3 the fireball takes three steps and then
    /// deactivates.
    /// </summary>
    private static void ProcessFireball(Entities.Props.Fireball fireball)
    {
      long LastBarrierCheck = 0;
      long BarrierCheckMilliseconds = 120;

      while (fireball.Active && GameManager.Instance.DungeonLevel.IsOKToMove(fireball.Position))
      {
        if (ApplicationManager.Instance.Time.ElapsedMilliseconds > LastBarrierCheck + BarrierCheckMilliseconds)
        {
          LastBarrierCheck = ApplicationManager.Instance.Time.ElapsedMilliseconds;
          fireball.range--;
          GameManager.Instance.PropManager.Fireball.Move(fireball.Position, fireball.Direction, 1);
          IList<Monster> monsters = GameManager.Instance.CreatureManager.Monsters;
          List<Monster> monstersInSquare = monsters.Where(m => m.X == fireball.X && m.Y == fireball.Y).ToList();
          // Every monster on the square is killed, because deactivating the fireball does not
          // leave the foreach early. Each hit flashes a "*", then restores the "o" image, turns it
          // magenta and stops the flight after this step.
          foreach (Monster monster in monstersInSquare)
          {
            fireball.Kill(monster);
            GameManager.Instance.PlaySound(SoundList.Battle);
            fireball.ImageCharacter = "*";
            GameManager.Instance.DungeonVisualizer.Flash(fireball, 10, 100L);
            fireball.ImageCharacter = "o";
            fireball.Color = ConsoleColor.Magenta;
            fireball.Active = false;
          }
          if (fireball.range == 0)
            fireball.Active = false;
          // The redraw is forced on each step so the flight is visible while the loop blocks.
          GameManager.Instance.ForceRedraw();
        }
      }
      // Also runs when the loop stopped because the square was blocked, so the fireball is always
      // inactive afterwards.
      GameManager.Instance.PropManager.Fireball.Active = false;
      GameManager.Instance.Redraw = true;
    }

    /// <summary>
    /// An item is picked up automatically only when the weapon slot is empty. The stairwell check
    /// comes last, so any pickup happens before a level change.
    /// </summary>
    protected override void CheckNewTile()
    {
      base.CheckNewTile();
      Point p = new Point(player.X, player.Y);
      if (player.WeaponSlot == null)
        ActionHelper.Get(p);
      TakeStairWell(p);
    }

    public override void LoadContent()
    {
      // The dungeon data is loaded before base content loading runs.
      GameManager.Instance.Dungeon.LoadData("Vanilla.xml");
      base.LoadContent();
    }

    /// <summary>
    /// Starts by assuming the turn counts, with monsters acting, the player moved and a redraw
    /// needed. Each branch below that is a free action clears these flags. The loop casts each
    /// index to Actions, so ActionMap order must match the enum. It invokes the event of the first
    /// pushed action, and stops at that action even if it has no event. The else-if chain then runs
    /// separately, and the first matching action wins.
    /// </summary>
    public override void ProcessInput()
    {
      ActionManager actions = GameManager.Instance.ActionManager;
      processMonsters = player.Flags["hasMoved"] = GameManager.Instance.Redraw = true;
      for (int i = 0; i < actions.ActionMap.Count(); i++)
        if (actions.IsActionPushed((Actions)i))
        {
          if (actions.ActionMap[i].ActionEvent == null)
            break;
          actions.ActionMap[i].ActionEvent.Invoke(this, new EventArgs());
          break;
        }
      if (actions.IsActionPushed(Actions.North))
      {
        // A blocked move that opens no door returns false, so bumping a wall costs no turn.
        player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.N);
      }
      else
        if (actions.IsActionPushed(Actions.South))
        {
          player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.S);
        }
        else
          if (actions.IsActionPushed(Actions.East))
          {
            player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.E);
          }
          else
            if (actions.IsActionPushed(Actions.West))
            {
              player.Flags["hasMoved"] = processMonsters = MovePlayer(Direction.W);
            }
            else
              if (actions.IsActionPushed(Actions.Jump))
              {
                // DoJump sets the turn flags itself.
                DoJump();
              }
              else
                if (actions.IsActionPushed(Actions.Shoot))
                {
                  // ShootFireball clears the turn flags itself when the shot is refused or
                  // cancelled.
                  ShootFireball();
                }
                else
                  if (actions.IsActionPushed(Actions.Pick))
                  {
                    // Picking up and dropping are free actions: monsters do not act.
                    ActionHelper.Get(player.Position);
                    processMonsters = player.Flags["hasMoved"] = false;
                  }
                  else
                    if (actions.IsActionPushed(Actions.Drop))
                    {
                      ActionHelper.Put(player.Position);
                      processMonsters = player.Flags["hasMoved"] = false;
                    }
                    else
                      if (actions.IsActionPushed(Actions.Look))
                      {
                        DoLook();
                        processMonsters = player.Flags["hasMoved"] = false;
                      }
                      else
                        if (actions.IsActionPushed(Actions.Build))
                        {
                          // Building needs a held weapon named exactly "Hammer". When building
                          // happens the turn counts, because the flags keep their initial true.
                          if (player.WeaponSlot != null && player.WeaponSlot.Name == "Hammer")
                          {
                            dungeonScreen.DoBuildMenu();
                          }
                          else
                          {
                            dungeonScreen.ShowMessage("You need a hammer!", true);
                            processMonsters = player.Flags["hasMoved"] = false;
                          }
                          GameManager.Instance.Redraw = true;
                        }
                        else
                          if (actions.IsActionPushed(Actions.Trap))
                          {
                            // Any weapon allows a trap action, and DoTrap then removes the weapon.
                            if (player.WeaponSlot != null)
                            {
                              DoTrap();
                            }
                            else
                            {
                              dungeonScreen.ShowMessage("You need a weapon!", true);
                              processMonsters = player.Flags["hasMoved"] = false;
                            }
                            GameManager.Instance.Redraw = true;
                          }
                          else
                            if (actions.IsActionPushed(Actions.Open))
                            {
                              // DoOpen decides whether the turn counts.
                              DoOpen();
                              GameManager.Instance.Redraw = true;
                            }
                            else
                              if (actions.IsActionPushed(Actions.Wait))
                              {
                                // Only hasMoved is cleared, so processMonsters stays true and
                                // monsters still act while the player waits.
                                player.Flags["hasMoved"] = false;
                              }
                              else
                                if (actions.IsActionPushed(Actions.Quit))
                                {
                                  dungeonScreen.ShowQuitScreen();
                                  processMonsters = player.Flags["hasMoved"] = false;
                                }
                                else
                                  if (actions.IsActionPushed(Actions.Help))
                                  {
                                    dungeonScreen.ShowHelpScreen();
                                    processMonsters = player.Flags["hasMoved"] = false;
                                  }
                                  else
                                    if (actions.IsActionPushed(Actions.FollowToggle))
                                    {
                                      // Only the in-memory setting changes here. The sound toggle
                                      // below also saves the settings and plays a pluck as
                                      // feedback.
                                      Settings.Default.FollowToggle = ApplicationManager.Instance.ToggleSetting(Settings.Default.FollowToggle);
                                      processMonsters = player.Flags["hasMoved"] = false;
                                    }
                                    else if (actions.IsActionPushed(Actions.SoundToggle))
                                    {
                                      Settings.Default.SoundToggle = ApplicationManager.Instance.ToggleSetting(Settings.Default.SoundToggle);
                                      Settings.Default.Save();
                                      ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                                      processMonsters = player.Flags["hasMoved"] = false;
                                    }

                                    else
                                      if (actions.IsActionPushed(Actions.ToggleGodMode))
                                      {
                                        GameManager.Instance.GodMode = ApplicationManager.Instance.ToggleSetting(GameManager.Instance.GodMode);
                                        processMonsters = player.Flags["hasMoved"] = false;
                                      }
                                      else
                                        if (actions.IsActionPushed(Actions.ChangeAnimationSpeed))
                                        {
                                          ApplicationManager.Instance.ChangeAnimSpeed();
                                          processMonsters = player.Flags["hasMoved"] = false;
                                        }
                                        else
                                          processMonsters = player.Flags["hasMoved"] = GameManager.Instance.Redraw = false;
    }

    /// <summary>
    /// Runs a modal cursor loop that reads input itself. Each move shifts the look tile one square,
    /// clamps it to the dungeon and copies the image and description of the top tile there. The
    /// description is shown as a message. Quit or Look ends the loop and hides the cursor.
    /// </summary>
    private void DoLook()
    {
      bool update = false;
      bool loop = true;
      Tile lookTile = GameManager.Instance.PropManager.LookTile;
      lookTile.Active = true;
      lookTile.Position = player.Position;
      while (loop)
      {
        ActionManager actions = GameManager.Instance.ActionManager;
        dungeonScreen.GetInput();
        if (actions.IsActionPushed(Actions.North))
        {
          lookTile.Y -= 1;
          update = true;
        }
        else
          if (actions.IsActionPushed(Actions.South))
          {
            lookTile.Y += 1;
            update = true;
          }
          else
            if (actions.IsActionPushed(Actions.East))
            {
              lookTile.X += 1;
              update = true;
            }
            else
              if (actions.IsActionPushed(Actions.West))
              {
                lookTile.X -= 1;
                update = true;
              }
              else
                if (actions.IsActionPushed(Actions.Quit) || actions.IsActionPushed(Actions.Look))
                  loop = false;

        if (update)
        {
          // Clamping comes first so GetTopTile is always asked for an in-bounds position.
          lookTile.Position = DungeonLevel.ClampToDungeon(lookTile.Position, false);
          Tile tile = (Tile)GameManager.Instance.DungeonLevel.GetTopTile(lookTile.Position);
          lookTile.ImageCharacter = tile.ImageCharacter;
          lookTile.Description = tile.Description;
          lookTile.Color = ConsoleColor.Blue;
          lookTile.Background = ConsoleColor.DarkCyan;
          // A tile with no description is shown with the generic mystery text.
          string message = Strings.MysteryObject;
          if (tile.Description != null)
            message = tile.Description;
          dungeonScreen.ClearMessages();
          dungeonScreen.ShowMessage(message, false);
          GameManager.Instance.ForceRedraw();
          update = false;
        }
      }
      lookTile.Active = false;
      GameManager.Instance.ForceRedraw();
    }

    /// <summary>
    /// Allows one fireball per level. A repeat attempt shows the "used" message and costs no turn.
    /// Choosing Wait as the direction cancels the shot without using it up. The flight itself is
    /// handled later in DoLogic.
    /// </summary>
    private void ShootFireball()
    {
      ActionManager actions = GameManager.Instance.ActionManager;
      if (player.Flags["hasFired"])
      {
        dungeonScreen.ShowMessage(Strings.Used, true);
        processMonsters = player.Flags["hasMoved"] = false;
        return;
      }
      Direction dir = dungeonScreen.GetDirectionFromUser();
      if (dir != Direction.Wait && !player.Flags["hasFired"])
      {
        ActionHelper.ShootFireball(player.Position, dir);
        player.Flags["hasFired"] = true;
      }
      else
        if (dir == Direction.Wait)
        {
          processMonsters = player.Flags["hasMoved"] = false;
        }
    }

    /// <summary>
    /// Keeps asking for a direction until one is given, or until Quit or Jump cancels. A Wait
    /// result with neither key pressed simply asks again. The jump covers Constants.JumpDistance
    /// squares, and all three flags take the move's result, so a blocked jump neither uses up the
    /// ability nor costs a turn.
    /// </summary>
    private void DoJump()
    {
      ActionManager actions = GameManager.Instance.ActionManager;
      if (player.Flags["hasJumped"])
      {
        dungeonScreen.ShowMessage(Strings.Used, true);
        processMonsters = player.Flags["hasMoved"] = false;
        return;
      }
      bool result = true;
      while (result)
      {
        Direction dir = dungeonScreen.GetDirectionFromUser();
        if (dir != Direction.Wait)
        {
          player.Flags["hasJumped"] = player.Flags["hasMoved"] = processMonsters = player.MovePlayer(dir, Constants.JumpDistance);
          result = false;
        }
        else
          if (actions.IsActionPushed(Actions.Quit) || actions.IsActionPushed(Actions.Jump))
          {
            result = processMonsters = player.Flags["hasMoved"] = false;
          }
      }
    }

    /// <summary>
    /// When the one-square move fails and the target square holds a door, the door is opened and
    /// true is returned. The player stays in place, but the turn counts.
    /// </summary>
    private bool MovePlayer(Direction direction)
    {
      bool result = player.MovePlayer(direction, 1);
      if (!result)
      {
        Point attemptedPosition = DungeonLevel.GetNewPosition(player.Position, direction, 1);
        if (GameManager.Instance.DungeonLevel.SquareContainsTile(attemptedPosition, typeof(Door)))
        {
          GameManager.Instance.DungeonLevel.GetTiles(attemptedPosition).OfType<Door>().FirstOrDefault().Open();
          result = true;
        }
      }
      return result;
    }

    /// <summary>
    /// The one-use abilities are re-armed before the level changes. Monsters do not act on the turn
    /// the player arrives.
    /// </summary>
    private void MoveToNextLevel()
    {
      player.Flags["hasJumped"] = false;
      player.Flags["hasFired"] = false;
      GameManager.NextLevel();
      processMonsters = false;
    }

    /// <summary>
    /// Toggles an existing trap between set and disarmed, or places a new trap on the player's
    /// square. In every case the held weapon is removed, so callers must ensure one is held, as
    /// ProcessInput does.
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
      else
      {
        GameManager.Instance.PropManager.Add(new Trap(player.Position));
      }
      player.RemoveWeapon();
    }

    /// <summary>
    /// Uses the same prompt loop as DoJump, including cancelling on Quit or Jump. Opening an
    /// adjacent door counts as a turn, with hasMoved left at the true set in ProcessInput. A
    /// direction with no door there makes the action free.
    /// </summary>
    private void DoOpen()
    {
      ActionManager actions = GameManager.Instance.ActionManager;
      bool result = true;
      while (result)
      {
        Direction dir = dungeonScreen.GetDirectionFromUser();
        if (dir != Direction.Wait)
        {
          Point p = DungeonLevel.GetNewPosition(player.Position, dir, 1);
          Door door = GameManager.Instance.DungeonLevel.GetTiles(p).OfType<Door>().FirstOrDefault();
          if (door != null)
          {
            door.Open();
            processMonsters = true;
          }
          else
          {
            processMonsters = player.Flags["hasMoved"] = false;
          }
          result = false;
        }
        else
          if (actions.IsActionPushed(Actions.Quit) || actions.IsActionPushed(Actions.Jump))
          {
            result = processMonsters = player.Flags["hasMoved"] = false;
          }
      }
    }

    /// <summary>
    /// Only a stairwell on the prop layer triggers this. For example, on level 4 a stairwell loads
    /// the next level, while on level 5 or higher it sets gameOver instead.
    /// </summary>
    private void TakeStairWell(Point newPosition)
    {
      if (GameManager.Instance.DungeonLevel.GetTile(newPosition, Layers.Prop) is Stairwell)
        if (GameManager.Instance.CurrentDungeonLevel >= 5)
          GameManager.Instance.gameOver = true;
        else
          MoveToNextLevel();
    }
  }
}

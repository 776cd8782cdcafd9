/*
 * Carries out player actions on the shared DungeonManager singleton. Get and Put swap weapons
 * between the player's slot and the prop list. Remove and Build each run an input loop: they ask
 * for a direction, act on the square one step from the player, and stop once the action succeeds
 * or Quit or Build is pressed. Each of these two returns whether the map changed, and it forces a
 * redraw when it does.
 */
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Managers;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Entities.Props;

namespace RalvaNex.Helpers.Actions
{
    public static class ActionHelper
    {
        /// <summary>
        /// Does nothing unless a Weapon prop is on this square.
        /// </summary>
        public static void Get(Point position)
        {
            if (DungeonManager.Instance.PropManager.Props.OfType<Weapon>().Any(p => p.Position == position))
            {
                // Drops the current weapon first, so the slot is empty before the new one is
                // added.
                if (DungeonManager.Instance.CreatureManager.Player.WeaponSlot != null)
                    Put(position);

                // Takes the weapon PropManager ranks best on this square and moves it from the
                // prop list into the player's slot.
                Weapon sword = DungeonManager.Instance.PropManager.GetBestWeapon(position);

                DungeonManager.Instance.CreatureManager.Player.AddWeapon(sword);
                DungeonManager.Instance.PropManager.Remove(sword);
            }
        }



        /// <summary>
        /// The dropped weapon is placed at the player's own position and handed back to PropManager
        /// as a prop. Without a weapon in the slot this does nothing.
        /// </summary>
        public static void Put(Point point)
        {
            if (DungeonManager.Instance.CreatureManager.Player.WeaponSlot != null)
            {
                Weapon sword = DungeonManager.Instance.CreatureManager.Player.WeaponSlot;
                sword.Position = DungeonManager.Instance.CreatureManager.Player.Position;

                DungeonManager.Instance.CreatureManager.Player.RemoveWeapon();

                DungeonManager.Instance.PropManager.Add(sword);
            }
        }

        public static bool Remove()
        {
            ActionManager AM = DungeonManager.Instance.ActionManager;
            Player player = DungeonManager.Instance.CreatureManager.Player;
            bool wasRemoved = false;

            bool stillBuilding = true;
            // Repeats until a prop is removed or the player presses Quit or Build. An empty square
            // just asks for another direction.
            while (stillBuilding)
            {
                Direction direction = DungeonManager.Instance.DungeonScreen.GetDirectionFromUser();
                // Looks one step from the player in the chosen direction.
                Point tempPoint = RalvaNex.Entities.DungeonLevel.GetNewPosition(player.Position, direction, 1);

                Tile tempProp = (Tile) DungeonManager.Instance.DungeonLevel.GetTile(tempPoint, Layers.Prop);
                if (tempProp != null)
                {
                    DungeonManager.Instance.PropManager.Remove(tempProp);
                    wasRemoved = true;

                    stillBuilding = false;
                    // Redraws at once so the removed prop disappears from the screen.
                    DungeonManager.Instance.ForceRedraw();
                }
                else
                {
                    if (AM.IsActionPushed(RalvaNex.Enums.Actions.Quit) || AM.IsActionPushed(RalvaNex.Enums.Actions.Build))
                    {
                        stillBuilding = false;
                    }
                }
            }
            return wasRemoved;
        }

        public static bool Build(Tile tile)
        {
            ActionManager AM = DungeonManager.Instance.ActionManager;
            Player player = DungeonManager.Instance.CreatureManager.Player;
            bool wasBuilt = false;

            bool stillBuilding = true;
            // Same loop as Remove, but it waits for a square that passes IsOKToPlaceMonster.
            while (stillBuilding)
            {
                Direction direction = DungeonManager.Instance.DungeonScreen.GetDirectionFromUser();
                Point tempPoint = RalvaNex.Entities.DungeonLevel.GetNewPosition(player.Position, direction, 1);

                if (DungeonManager.Instance.DungeonLevel.IsOKToPlaceMonster(tempPoint))
                {
                    // The given tile is moved to the chosen square and added to the props as it
                    // is.
                    tile.Position = tempPoint;
                    DungeonManager.Instance.PropManager.Add(tile);
                    DungeonManager.Instance.ForceRedraw();

                    wasBuilt = true;

                    stillBuilding = false;
                }
                else
                {
                    if (AM.IsActionPushed(RalvaNex.Enums.Actions.Quit) || AM.IsActionPushed(RalvaNex.Enums.Actions.Build))
                    {
                        stillBuilding = false;
                    }
                }
            }
            return wasBuilt;
        }
    }


}

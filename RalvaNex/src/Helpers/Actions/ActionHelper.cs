using System.Linq;
using System.Collections.Generic;
using RalvaNex.Managers;
using RalvaNex.Entities;
using System.Drawing;
using RalvaNex.Entities.Props;
using RalvaNex.Entities.Creatures;
namespace RalvaNex.Helpers.Actions
{
    /// <summary>
    /// This class helps the enduser perform some action using the ActionManager or
    /// other mechanism.
    /// </summary>
    /// <remarks>
    /// eventually the goal is to make it easy to assign defaults to keyboard keys and
    /// make remappable by the end user.
    /// </remarks>
    public static class ActionHelper
    {

        // move the weapon from the prop level to the player
        // the user chooses what key to use
        /// <summary>
        /// Moves the best weapon at that spot to the player's slot
        /// </summary>
        public static void Get(Point position)
        {
            // Only acts when a weapon lies exactly on this position.
            if (GameManager.Instance.PropManager.Props.OfType<Weapon>().Any(p => p.Position == position))
            {
                // if we have a weapon, drop the one we have
                if (GameManager.Instance.CreatureManager.Player.WeaponSlot != null)
                {
                    // Drops the current weapon first so the player never holds two; it lands on
                    // the player's position, not the given point.
                    Put(position);
                }
                // get the best weapon here
                Weapon weapon = GameManager.Instance.PropManager.GetBestWeapon(position);
                // add it to the player
                GameManager.Instance.CreatureManager.Player.AddWeapon(weapon);
                // remove it from the dungeon
                GameManager.Instance.PropManager.Remove(weapon);
            }
        }

        /// <summary>
        /// Puts the player's weapon on the floor
        /// </summary>
        public static void Put(Point point)
        {
            // Does nothing when the player has no weapon.
            if (GameManager.Instance.CreatureManager.Player.WeaponSlot != null)
            {
                // get the weapon
                Weapon weapon = GameManager.Instance.CreatureManager.Player.WeaponSlot;
                // move it to the new position
                weapon.Position = GameManager.Instance.CreatureManager.Player.Position;
                // unequip it
                GameManager.Instance.CreatureManager.Player.RemoveWeapon();
                // put it in the prop manager
                GameManager.Instance.PropManager.Add(weapon);
            }
        }

        /// <summary>
        /// Remove a stone tile.  If you don't actually remove one, it
        /// returns false, which is important to know.
        /// </summary>
        /// <returns></returns>
        public static bool Remove()
        {
            ActionManager AM = GameManager.Instance.ActionManager;
            Player player = GameManager.Instance.CreatureManager.Player;
            bool result = false;
            bool waitForInput = true;
            // Loops until a valid direction is chosen or Quit or Build is pressed; with neither it
            // keeps asking.
            while (waitForInput)
            {
                var directionPressed = GameManager.Instance.GameScreen.GetDirectionFromUser();
                // check to see if we have a tile in that place
                var newPosition = DungeonLevel.GetNewPosition(player.Position, directionPressed, 1);
                // Only the Prop layer is checked, so any prop there is removed, not only stone.
                var tile = (Tile)GameManager.Instance.DungeonLevel.GetTile(newPosition, Enums.Layers.Prop);
                if (tile != null)
                {

                    // yes, remove the tile
                    GameManager.Instance.PropManager.Remove(tile);
                    // and give us a result
                    result = true;

                    waitForInput = false;
                    GameManager.Instance.ForceRedraw();
                }
                else if (AM.IsActionPushed(Enums.Actions.Quit) || AM.IsActionPushed(Enums.Actions.Build))
                {
                    waitForInput = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Let's the player build a tile type in the maze, but only if it's OK to do so
        /// </summary>
        public static bool Build(Tile tile)
        {
            ActionManager AM = GameManager.Instance.ActionManager;
            Player player = GameManager.Instance.CreatureManager.Player;
            bool result = false;
            bool waitForInput = true;
            while (waitForInput)
            {
                var directionPressed = GameManager.Instance.GameScreen.GetDirectionFromUser();
                // check to see if we have a monster in that place
                var newPosition = DungeonLevel.GetNewPosition(player.Position, directionPressed, 1);
                // Uses the monster placement rule, so building is refused wherever a monster could
                // not stand.
                if (GameManager.Instance.DungeonLevel.IsOKToPlaceMonster(newPosition))
                {
                    tile.Position = newPosition;
                    GameManager.Instance.PropManager.Add(tile);
                    GameManager.Instance.ForceRedraw();
                    result = true;
                    waitForInput = false;
                    // Building uses up the weapon, so a successful build costs a use.
                    player.UseWeapon();

                }
                else if (AM.IsActionPushed(Enums.Actions.Quit) || AM.IsActionPushed(Enums.Actions.Build))
                {
                    waitForInput = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Casts fireball from the user in a particular direction with a particular range
        /// </summary>
        /// <param name="position"></param>
        public static void ShootFireball(Point position, Enums.Direction direction)
        {
            GameManager.Instance.PropManager.Fireball = new Fireball(position, direction);
            // Reset must follow construction because the constructor leaves the fireball inactive.
            GameManager.Instance.PropManager.Fireball.Reset();
        }


        /// <summary>
        /// Performs combat action between the player and a monster.
        /// </summary>
        /// <param name="player"></param>
        /// <param name="monsters"></param>
        public static void Fight(Player player, List<Monster> monsters)
        {
            // Picks the weakest monster; an empty list gives null.
            var monster = monsters.OrderBy(m => m.Hits).FirstOrDefault();
            if (player.HasWeapon())
            {
                player.WeaponSlot.Use(player);
                player.KillCreature(monster);
                // Use may empty the slot, so the player picks up the next best weapon lying here.
                if (player.WeaponSlot == null)
                {
                    // find the next best weapon
                    Get(player.Position);
                }
            }
            else
            {
                // An unarmed player loses the fight.
                monster.KillCreature(player);
            }

        }

    }
}

/*
 * The player adds a single weapon slot to the creature base, raising WeaponChanged with null event
 * args whenever the slot is filled or emptied. Its movement checks each target square against the
 * DungeonManager's current level.
 */
using System;
using System.Drawing;
using RalvaNex.Managers;
using RalvaNex.Enums;
using SelvoDex;
using RalvaNex.Helpers;


namespace RalvaNex.Entities
{
    public class Player : Creature
    {
        private Weapon weaponSlot;
        private DungeonManager dungeonManager = DungeonManager.Instance;

        public event EventHandler WeaponChanged;

        public Stats Stats;

        public Player(Point position, TileData tileData) : base(position, tileData) { }

        public void AddWeapon(Weapon weapon)
        {
            weaponSlot = weapon;

            if (WeaponChanged != null)
                WeaponChanged(this, null);

            return;
        }

        public void RemoveWeapon()
        {
            weaponSlot = null;
            if (WeaponChanged != null)
                WeaponChanged(this, null);

            return;
        }

        public bool HasWeapon()
        {
            return (weaponSlot != null);
        }

        /// <summary>
        /// This needs a weapon in the slot: with an empty slot it throws NullReferenceException, so
        /// check HasWeapon first. Weapon.Use may empty the slot itself.
        /// </summary>
        public void UseWeapon()
        {
            // use the weapon
            weaponSlot.Use(this);
        }

        public Weapon WeaponSlot
        {
            get
            {
                return weaponSlot;
            }
        }

        /// <summary>
        /// Tries the farthest square first and steps back one square at a time, stopping at the
        /// first allowed one. For example, distance 3 east from (5,5) tries (8,5), then (7,5), then
        /// (6,5). Only each destination is checked, and a distance of 0 or less returns false
        /// without moving.
        /// </summary>
        public bool MovePlayer(Direction direction, int distance = 1)
        {
            for (int dist = distance; dist > 0; dist--)
            {
                Point newPosition = DungeonLevel.GetNewPosition(Position, direction, dist);

                // First, are we allowed to move to that location?
                if (dungeonManager.DungeonLevel.IsOKToMove(newPosition))
                {
                    // It's OK to move to the location, so implement the move.
                    Position = newPosition;
                    return true;
                    // Don't need to check any others, we moved
                }
            }
            return false;
        }
    }
}

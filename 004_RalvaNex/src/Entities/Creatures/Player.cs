/*
 * The player creature: it holds at most one weapon and moves on the current dungeon level. Adding
 * or removing the weapon raises WeaponChanged with null event args, and a move tries the farthest
 * requested square first.
 */
using System;
using System.Drawing;
using RalvaNex.Managers;
using RalvaNex.Enums;
using RalvaNex.Entities.Props;
using RalvaNex.Helpers;
using SelvoDex;

namespace RalvaNex.Entities.Creatures
{
    public class Player : Creature
    {
        private Weapon weaponSlot;

        public event EventHandler WeaponChanged;

        public Player(Point position, TileData tileData) : base(position, tileData)
        {
        }

        /// <summary>
        /// Captured once, when the player is constructed.
        /// </summary>
        DungeonManager dungeonManager = DungeonManager.Instance;

        public Stats Stats;

        public void AddWeapon(Weapon weapon)
        {
            weaponSlot = weapon;

            if (WeaponChanged != null)
                WeaponChanged(this, null);
        }

        public void RemoveWeapon()
        {
            weaponSlot = null;

            if (WeaponChanged != null)
                WeaponChanged(this, null);
        }
        
        public bool HasWeapon()
        {
            return !(weaponSlot == null);
        }

        /// <summary>
        /// Callers must check HasWeapon first, because with an empty slot this call throws.
        /// </summary>
        public void UseWeapon()
        {
            weaponSlot.Use(this);
        }

        public Weapon WeaponSlot
        {
            get { return weaponSlot; }
        }

        /// <summary>
        /// Tries distance, then distance-1, down to 1, and moves to the first square IsOKToMove
        /// accepts. For example, with distance 3 and squares 3 and 2 blocked, it lands one square
        /// over. It returns false and leaves Position unchanged if none fits or distance is 0 or
        /// less.
        /// </summary>
        public bool MovePlayer(Direction direction, int distance = 1)
        {
            for (int i = distance; i > 0; i--)
            { 
                Point newPosition = DungeonLevel.GetNewPosition(this.Position, direction, i);
                if (dungeonManager.DungeonLevel.IsOKToMove(newPosition))
                {
                    this.Position = newPosition;
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Holds the player's single weapon slot and moves the player around the current dungeon level.
 * Adding or removing a weapon replaces the slot and raises WeaponChanged. Movement asks the
 * GameManager's current DungeonLevel whether a target square is free, tells the floor tile being
 * left and the one being entered, and then raises OnMove.
 */
using System;
using System.Drawing;
using RalvaNex.Entities.Props;
using RalvaNex.Helpers;
using RalvaNex.Managers;
using SelvoDex;

namespace RalvaNex.Entities.Creatures
{
    public class Player : Creature
    {
        /// <summary>
        /// Read from the GameManager singleton when the Player is constructed, so movement always
        /// uses the level that singleton reports at call time.
        /// </summary>
        GameManager gameManager = GameManager.Instance;
        
        public Player(Point position, TileData tileData) : base(position, tileData)
        {

        }
        
        private Weapon weaponSlot;

        public void AddWeapon(Weapon weapon)
        {
            weaponSlot = weapon;
            if (WeaponChanged != null)
            {
                WeaponChanged(this, EventArgs.Empty);
            }
        }

        public void RemoveWeapon()
        {
            weaponSlot = null;
            if (WeaponChanged != null)
            {
                WeaponChanged(this, EventArgs.Empty);
            }
        }

        public bool HasWeapon()
        {
            return (weaponSlot != null);
        }

        /// <summary>
        /// Needs a weapon in the slot; HasWeapon reports whether one is there.
        /// </summary>
        public void UseWeapon()
        {
            weaponSlot.Use(this);
        }

        public Weapon WeaponSlot 
        {
            get { return weaponSlot; }
        }
        
        // This is the event 
        public event EventHandler WeaponChanged = delegate { };

        public Stats Stats;

        public bool MovePlayer(Enums.Direction direction, int distance = 1)
        {
            
            // Tries the farthest square first and then shorter ones, stopping at the first that
            // IsOKToMove accepts: with distance 3 it checks 3, then 2, then 1 squares away.
            // Squares in between are not checked.
            for (int i = distance; i > 0; i--)
			{
			    Point newPoint = DungeonLevel.GetNewPosition(Position, direction, i);
                if(gameManager.DungeonLevel.IsOKToMove(newPoint))
                {
                    //let the tile know we just left.
                    Floor floorTile = (Floor)gameManager.DungeonLevel.GetTile(Position,Enums.Layers.Base);
                    floorTile.OnExit(this, EventArgs.Empty);
                    Position = newPoint;
                    floorTile = (Floor)gameManager.DungeonLevel.GetTile(Position,Enums.Layers.Base);
                    floorTile.OnEnter(this, EventArgs.Empty);
                    OnMove(this);
                    return true;
                }
			}
            return false;
        }

    }
}

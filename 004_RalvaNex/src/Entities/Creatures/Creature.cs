/*
 * Base class for creatures on the dungeon map. Hit points live in a CreatureData object, and
 * setting Hits to zero or less raises CreatureDeadEvent. Monster behaviors read and write the
 * public flags and the Moves table each turn. CalculateMoves scores the eight neighbouring squares
 * by their distance to a target, and ShootFireball puts a single active fireball into the
 * PropManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Entities;
using RalvaNex.Entities.Props;
using RalvaNex.Managers;
using SelvoDex;

namespace RalvaNex.Entities.Creatures
{
    public abstract class Creature : Tile
    {
        public delegate void CreatureDeadHandler(object sender);
        public event CreatureDeadHandler CreatureDeadEvent;

        /// <summary>
        /// Created by its field initializer before any constructor body runs, so each constructor
        /// can safely assign Hits.
        /// </summary>
        CreatureData creatureData = new CreatureData();

        /// <summary>
        /// Read once, when the creature is constructed. If the manager has no ActionManager at that
        /// point, AM stays null and CalculateMoves fails.
        /// </summary>
        private ActionManager AM = DungeonManager.Instance.ActionManager;

        public Creature()
        {
            // Each constructor starts the creature at 1 hit so that it is Alive. Assigning a
            // positive value does not raise the death event.
            Hits = 1;
        }

        public Creature(string imageCharacter, ConsoleColor color, Point position)
            : base(imageCharacter, color, position)
        {
            Hits = 1;
        }

        public Creature(Point position, TileData tileData)
            : base(position, tileData)
        {
            Hits = 1;
        }

        public bool Alive { get { return Hits > 0; } }
        public int Hits
        {
            get { return creatureData.Hits; }
            // The event fires on every assignment of a value at or below zero, so a creature that
            // is already dead and gets 0 again, for example through Tile.Kill, raises it again.
            set
            {
                creatureData.Hits = value;
                if (creatureData.Hits <= 0)
                {
                    if (CreatureDeadEvent != null)
                    {
                        // just call the event with some arguments
                        CreatureDeadEvent(this);
                    }
                }
            }
        }


        // used when moving
        public Dictionary<Direction, int> Moves = new Dictionary<Direction, int>();

        /// <summary>
        /// Set by the behavior classes during a monster's turn.
        /// </summary>
        public bool hasMoved = false;
        public bool hasJumped = false;

        // used for fireballs
        public bool hasFired = false;

        /// <summary>
        /// Clears Moves first because Dictionary.Add throws on a duplicate key. Each entry is the
        /// distance from the neighbouring square in that direction to the target. For example, from
        /// (5,5) with the target at (5,2), the N entry measures from (5,4). The string keys must
        /// exist in DirectionVectors.
        /// </summary>
        public void CalculateMoves(Point target)
        {
            Moves.Clear();
            Moves.Add(Direction.N, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["N"]), target));
            Moves.Add(Direction.NE, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["NE"]), target));
            Moves.Add(Direction.E, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["E"]), target));
            Moves.Add(Direction.SE, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["SE"]), target));
            Moves.Add(Direction.S, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["S"]), target));
            Moves.Add(Direction.SW, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["SW"]), target));
            Moves.Add(Direction.W, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["W"]), target));
            Moves.Add(Direction.NW, Dungeon.GetDistance(Dungeon.AddPoints(this.Position, AM.DirectionVectors["NW"]), target));
        }

        /// <summary>
        /// Replaces whatever fireball PropManager held with a new one at this creature's square.
        /// Reset is needed because the Fireball constructor leaves it inactive.
        /// </summary>
        public void ShootFireball(Direction direction)
        {
            DungeonManager.Instance.PropManager.Fireball = new Fireball(this.Position, direction);
            DungeonManager.Instance.PropManager.Fireball.Reset();
            
            hasFired = true;
        }
    }
}

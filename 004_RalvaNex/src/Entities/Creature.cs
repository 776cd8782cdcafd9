/*
 * Base type for anything with hit points that acts on the grid. Hits lives in a CreatureData, and
 * setting it to zero or below raises CreatureDeadEvent. CalculateMoves scores the eight
 * neighbouring squares by distance to a target, and ShootFireball launches the level's single
 * fireball through the PropManager. The action manager is read from DungeonManager.Instance as
 * each creature is built, so that manager must exist first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RalvaNex.Helpers;
using RalvaNex.Enums;
using SelvoDex;
using RalvaNex.Managers;

namespace RalvaNex.Entities
{
    public abstract class Creature : Tile
    {
        /// <summary>
        /// Excluded from serialization, so subscribers are not stored with the creature's state.
        /// </summary>
        [NonSerialized]
        private CreatureDeadHandler _creatureDeadDelegate;

        public bool hasMoved = false;
        public bool hasJumped = false;
        public bool hasFired = false;

        public bool Alive
        {
            get
            {
                return Hits > 0;
            }
        }
        public delegate void CreatureDeadHandler(object sender);

        /// <summary>
        /// The accessors add or remove a handler without a lock. Each pass combines the handler
        /// with the delegate last read and swaps it in only if the field still holds that delegate.
        /// If another thread changed it meanwhile, CompareExchange returns the newer delegate and
        /// the loop retries with it.
        /// </summary>
        public event CreatureDeadHandler CreatureDeadEvent
        {
            add
            {
                CreatureDeadHandler handler = _creatureDeadDelegate;
                CreatureDeadHandler oldHandler;

                do
                {
                    oldHandler = handler;
                    CreatureDeadHandler newHandler = (CreatureDeadHandler)Delegate.Combine(oldHandler, value);
                    handler =
                        System.Threading.Interlocked.CompareExchange<CreatureDeadHandler>
                            (ref _creatureDeadDelegate, newHandler, oldHandler);
                }
                while ((object)handler != (object)oldHandler);
            }
            remove
            {
                CreatureDeadHandler handler = _creatureDeadDelegate;
                CreatureDeadHandler oldHandler;

                do
                {
                    oldHandler = handler;
                    CreatureDeadHandler newHandler = (CreatureDeadHandler)Delegate.Remove(oldHandler, value);
                    handler =
                        System.Threading.Interlocked.CompareExchange<CreatureDeadHandler>
                            (ref _creatureDeadDelegate, newHandler, oldHandler);
                }
                while ((object)handler != (object)oldHandler);
            }
        }

        private CreatureData creatureData = new CreatureData();
        public Dictionary<Direction, int> Moves = new Dictionary<Direction, int>();

        private ActionManager AM = DungeonManager.Instance.ActionManager;

        public Creature()
            : base()
        {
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

        public int Hits
        {
            get
            {
                return creatureData.Hits;
            }
            set
            {
                creatureData.Hits = value;

                // This fires on every set to zero or below, not only when Hits first drops there,
                // so setting Hits = -2 after Hits = 0 raises the event again. The null check skips
                // the call when nobody subscribed.
                if (creatureData.Hits <= 0 && _creatureDeadDelegate != null)
                {
                    _creatureDeadDelegate(this);
                }
            }
        }

        /// <summary>
        /// Fills Moves with one entry per compass direction: the Manhattan distance from the square
        /// one direction vector away to the target. The smallest value marks the step that closes
        /// in fastest. All eight string keys must exist in DirectionVectors, or the lookup throws.
        /// </summary>
        public void CalculateMoves(Point target)
        {
            // Cleared first because Dictionary.Add throws on a key it already holds.
            Moves.Clear();
            Moves.Add(Direction.N, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["N"]), target));
            Moves.Add(Direction.NE, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["NE"]), target));
            Moves.Add(Direction.E, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["E"]), target));
            Moves.Add(Direction.SE, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["SE"]), target));
            Moves.Add(Direction.S, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["S"]), target));
            Moves.Add(Direction.SW, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["SW"]), target));
            Moves.Add(Direction.W, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["W"]), target));
            Moves.Add(Direction.NW, Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors["NW"]), target));

        }

        /// <summary>
        /// Replaces whatever fireball the PropManager held with a new one at this creature's
        /// position. The constructor leaves it inactive, so Reset is what arms it with full range.
        /// </summary>
        public void ShootFireball(Direction direction)
        {
            DungeonManager.Instance.PropManager.Fireball = new Fireball(Position, direction);
            DungeonManager.Instance.PropManager.Fireball.Reset();
            hasFired = true;
        }
    }
}

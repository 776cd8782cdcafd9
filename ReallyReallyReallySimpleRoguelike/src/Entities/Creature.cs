/*
 * Base for dungeon tiles that have a hit count. The count lives in a CreatureData object, and
 * reading it gives Alive. Setting it to zero or less raises CreatureDeadEvent to any subscribers.
 * CalculateBestMove scores the eight neighbouring squares against a target using the direction
 * vectors of the dungeon screen's ActionManager, so that screen and its key setup must exist
 * before a creature is built or scored.
 */
using System;
using ReallyReallyReallySimpleRoguelikeData;
using System.Drawing;

using ReallyReallyReallySimpleRoguelike.Helpers;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    /// <summary>
    /// A tile that can move around the dungeon
    /// Examples: Monsters, Players(Future-On-The-Way)
    /// </summary>
    public abstract class Creature : Tile
    {
        public delegate void CreatureDeadHandler(object sender);

        private CreatureData creatureData = new CreatureData();

        public event CreatureDeadHandler CreatureDeadEvent;
        /// <summary>
        /// Distance to the target from each neighbouring square, clockwise from N at index 0 to NW
        /// at index 7; only CalculateBestMove fills it.
        /// </summary>
        public int[] Moves = new int[8];
        /// <summary>
        /// Read once at construction, so GameManager.Instance.DungeonScreen must already be set
        /// when a creature is created.
        /// </summary>
        private ActionManager AM = GameManager.Instance.DungeonScreen.ActionManager;

        public Creature()
            : base()
        {
            // Starts at 1 so a new creature is Alive; the setter sees a positive value and raises
            // nothing.
            Hits = 1;
        }

        public Creature(string imageCharacter, ConsoleColor color, Point position)
            : base(imageCharacter, color, position)
        {
            Hits = 1;
        }
        
        public bool Alive
        {
            get { return Hits > 0; }
        }

        // Could probably give Creature an "EffectSize"/Health, but 0/1 might be simpler
        public int Hits
        {
            get { return creatureData.Hits; }
            set
            {
                creatureData.Hits = value;
                // Fires on every assignment of zero or less, not just the first, so setting 0
                // twice notifies subscribers twice.
                if (creatureData.Hits <= 0)
                {
                    if (CreatureDeadEvent != null)
                    {
                        CreatureDeadEvent(this);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the shortest distance to the target point
        /// </summary>
        /// <param name="target">Target Point</param>
        public void CalculateBestMove(Point target)
        {
            // Example: at (5,5) the N entry adds (0,-1) and measures from (5,4) to the target.
            Moves[0] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.N.ToString()]), target);
            Moves[1] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.NE.ToString()]), target);
            Moves[2] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.E.ToString()]), target);
            Moves[3] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.SE.ToString()]), target);
            Moves[4] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.S.ToString()]), target);
            Moves[5] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.SW.ToString()]), target);
            Moves[6] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.W.ToString()]), target);
            Moves[7] = Dungeon.GetDistance(Dungeon.AddPoints(Position, AM.DirectionVectors[Direction.NW.ToString()]), target);
        }
    }
}

/*
 * Holds the state shared by monsters and the player: hit points and named flags kept in a
 * CreatureData, plus a Moves table that scores each of eight neighbouring squares by how far it is
 * from a target. Every constructor ends in Setup, which sets Hits to 1, so a new creature starts
 * alive without firing Died. Setting Hits to zero or below raises Died, and OnMove raises Moved
 * for other code to react to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using RalvaNex.Managers;
using Point = System.Drawing.Point;
using SelvoDex;

namespace RalvaNex.Entities.Creatures
{
    /// <summary>
    /// This base class for both monsters and players
    /// Includes attributes that are common to both
    /// </summary>
    public abstract class Creature : Tile
    {
        #region Events
        /// <summary>
        /// Starting each event with an empty delegate lets Died and Moved be raised with no
        /// subscribers and no null check.
        /// </summary>
        public event EventHandler Died = delegate {  };
        public event EventHandler Moved = delegate { };
        #endregion

        // Hits of zero or less indicate a creature is dead
        public bool Alive
        {
            get
            {
                return this.Hits > 0;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it and through AddFlag act on the
        /// same data.
        /// </summary>
        public Dictionary<string, bool> Flags
        {
            get { return creatureData.Flags; }
        }

        private CreatureData creatureData = new CreatureData();

        /// <summary>
        /// Read from GameManager when the object is built, so the game's ActionManager must exist
        /// before any creature is constructed.
        /// </summary>
        private ActionManager AM = GameManager.Instance.ActionManager;

        public void AddFlag(string key, bool value)
        {
            if (creatureData.Flags.ContainsKey(key))
            {
                creatureData.Flags[key] = value;
            }
            else
            {
                creatureData.Flags.Add(key, value);
            }
        }



        public int Hits
        {
            get { return creatureData.Hits; }
            // Died fires on every assignment of zero or less, not just the first, so setting 0
            // twice raises it twice.
            set { 
                creatureData.Hits = value;
                if (creatureData.Hits <= 0)
                {
                    Died(this, EventArgs.Empty);
                }
            }
        }

        public Dictionary<Direction, int> Moves = new Dictionary<Direction, int>();  // number represents distance from target

        // Setup
        public void Setup()
        {
            this.Hits = 1;
        }

        /// <summary>
        /// Calcuate all moves to the player
        /// </summary>
        /// <param name="target"></param>
        public void CalculateMoves(Point target)
        {
            // Clearing first is required because Add throws on a key that is already present. Each
            // value is the Manhattan distance from the square one step away to the target; if a
            // step leads to (3,2) and the target is (5,2), the entry is |5-3| + |2-2| = 2.
            Moves.Clear();
            Moves.Add(Direction.N, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position, AM.DirectionVectors["N"]), target));
            Moves.Add(Direction.NE, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["NE"]), target));
            Moves.Add(Direction.E, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["E"]), target));
            Moves.Add(Direction.SE, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["SE"]), target));
            Moves.Add(Direction.S, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["S"]), target));
            Moves.Add(Direction.SW, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["SW"]), target));
            Moves.Add(Direction.W, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["W"]), target));
            Moves.Add(Direction.NW, DungeonHelper.GetDistance(DungeonHelper.AddPoints(Position,
                AM.DirectionVectors["NW"]), target));
  
        }

        #region Events
        public void OnMove(object sender)
        {
            Moved(sender, EventArgs.Empty);
        }
        #endregion

        #region Contructors
        public Creature(string imageCharacter, ConsoleColor color, Point position) :
            base(imageCharacter, color, position)
        {
            this.Setup();
        }

        public Creature(Point position, TileData tileData) : base (position, tileData)
        {
            this.Setup();
        }

        public Creature()
        {
            this.Setup();
        }
        #endregion


    }
}

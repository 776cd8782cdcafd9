/*
 * Holds the list of dungeon levels, plus static helpers for point arithmetic and distance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    class Dungeon
    {
        public List<DungeonLevel> Levels;

        public Dungeon()
        {
            Levels = new List<DungeonLevel>();
        }
        #region Tweaked Methods from GenericMethods.cs

        public static Point AddPoints(Point A, Point B)
        {
            return new Point(A.X + B.X, A.Y + B.Y);
        }

        public static Point GetDistanceVector(Point A, Point B)
        {
            return new Point(B.X - A.X, B.Y - A.Y);
        }

        /// <summary>
        /// Manhattan distance: from (1,2) to (4,0) the vector is (3,-2), which gives 3 + 2 = 5.
        /// </summary>
        public static int GetDistance(Point A, Point B)
        {
            Point difference = GetDistanceVector(A, B);
            return Math.Abs(difference.X) + Math.Abs(difference.Y);
        }
        #endregion
    }
}

using System;
using System.Drawing;
namespace RalvaNex.Helpers
{
    /// <summary>
    /// A useful class with functions to show location and move location.
    /// Because this manipulates Points, which are structs, it results in a
    /// new point and rarely modifies an existing point.
    /// </summary>
    public static class DungeonHelper
    {
        #region PointMethods
        /// <summary>
        /// Vector add point B to point A.
        /// Will copute new point rather than modify an existing one.
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static Point AddPoints(Point A, Point B)
        {
            return new Point(A.X + B.X, A.Y + B.Y);
        }

        /// <summary>
        /// vector subtraction of point a from point b
        /// order matters
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static Point GetDistanceVector(Point A, Point B)
        {
            // Order matters: the result points from A to B, so (1,1) and (4,3) give (3,2).
            return new Point(B.X - A.X, B.Y - A.Y);
        }

        /// <summary>
        /// returns the distance, not the vector
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static int GetDistance(Point A, Point B)
        {
            Point dist = GetDistanceVector(A, B);
            // Manhattan distance, so a diagonal step counts as 2; (1,1) to (4,3) is 3 + 2 = 5.
            return Math.Abs(dist.X) + Math.Abs(dist.Y);
        }
        #endregion PointMethods

    }
}

using System;
using System.Drawing;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using System.Linq;
using RalvaNex.Managers;
using System.Collections.Generic;

namespace RalvaNex.Helpers.Behaviors
{
    public class Mindless
    {
        /// <summary>
        /// Steps at most one square along each axis toward the target, so a diagonal step happens
        /// when both X and Y differ.
        /// </summary>
        public static void MoveToTarget(Monster caller, Point target)
        {
            Point tempPoint = caller.Position;
            IList<Monster> monsters = GameManager.Instance.CreatureManager.Monsters;

            // Cleared first so that the chain below decides whether this monster counts as done
            // for the turn.
            caller.Flags["hasMoved"] = false;

            if (caller.X != target.X)
            {
                if (caller.X > target.X)
                {
                    tempPoint.X -= 1;
                }
                else
                {
                    tempPoint.X += 1;
                }
            }
            if (caller.Y != target.Y)
            {
                if (caller.Y > target.Y)
                {
                    tempPoint.Y -= 1;
                }
                else
                {
                    tempPoint.Y += 1;
                }
            }

            tempPoint = DungeonLevel.ClampToDungeon(tempPoint);
            

            // Check if Target ok to move and not monster there
            if (GameManager.Instance.DungeonLevel.IsOKToMove(tempPoint) && !monsters.Any(m => m.X == tempPoint.X && m.Y == tempPoint.Y))
            {
                caller.Flags["hasMoved"] = true;
                caller.Position = tempPoint;
            }
            // Targetted Square is blocked try either one move horizontally or vertically to closest location.
            else if (GameManager.Instance.DungeonLevel.IsOKToMove(new Point(tempPoint.X, caller.Position.Y)) && !monsters.Any(m => m.X == tempPoint.X && m.Y == caller.Position.Y)) // move horizontally
            {
                tempPoint.Y = caller.Position.Y;
                caller.Flags["hasMoved"] = true;
                caller.Position = tempPoint;
            }
            else if (GameManager.Instance.DungeonLevel.IsOKToMove(new Point(caller.Position.X, tempPoint.Y)) && !monsters.Any(m => m.X == caller.Position.X && m.Y == tempPoint.Y)) // move vertically
            {
                tempPoint.X = caller.Position.X;
                caller.Flags["hasMoved"] = true;
                caller.Position = tempPoint;
            }
            //  any monster is there and has already moved
            else if (monsters.Where(m => m.Position == tempPoint).Count() > 0 &&
                monsters.Where(m => m.Position == tempPoint).FirstOrDefault().Flags["hasMoved"])
            {
                caller.Flags["hasMoved"] = true;
            }
            // If the targetedSquare is the same as caller's position then set Flag to true to stop checking
            else if (caller.X == tempPoint.X && caller.Y == tempPoint.Y)
            {
                caller.Flags["hasMoved"] = true;
            }
            // if there is a monster on that square that has not moved yet
            // set hasMoved to false so that it can try that square again
            else if (monsters.Where(m => m.Position == tempPoint).Count() > 0 &&
                !monsters.Where(m => m.Position == tempPoint).FirstOrDefault().Flags["hasMoved"])
            {
                caller.Flags["hasMoved"] = false;
            }
            else
            {
                caller.Flags["hasMoved"] = true;
            }
        }
    }
}

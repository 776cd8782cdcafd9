/*
 * Moves a monster one step straight toward a target: one cell on each axis that differs, so it
 * moves diagonally when both do. For example, from (5,5) toward (2,7) it first tries (4,6). If
 * that is blocked, it tries the horizontal part alone, (4,5), and then the vertical part alone,
 * (5,6). If none of them is free, hasMoved records whether the monster's turn is finished. It
 * stays false only when another monster that has not moved yet is in the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Entities.Creatures;
using RalvaNex.Managers;
using System.Drawing;
using RalvaNex.Entities;

namespace RalvaNex.Helpers.Behaviors
{
    public class Mindless
    {
        public static void MoveToTarget(Monster caller, Point target)
        {
            // Point is a struct, so tempPoint is a copy and changing it does not move the caller.
            Point tempPoint = caller.Position;
            IList<Monster> monsters = DungeonManager.Instance.CreatureManager.Monsters;
            caller.hasMoved = false;

            // calculate moves
            if (caller.X != target.X)
                tempPoint.X += (caller.X > target.X ? -1 : 1);

            // Y is stepped on its own, separately from X, which gives a diagonal step when both
            // coordinates differ.
            if (caller.Y != target.Y)
                tempPoint.Y += (caller.Y > target.Y ? -1 : 1);


            // if the monster current position + direction is okay, move him there
            // unless there's a monster there already
            DungeonLevel.ClampToDungeon(tempPoint, false);

            // A square counts as free only if the level allows the move and no monster stands on
            // it. The caller is in the list too, so its own square never counts as free.
            if (DungeonManager.Instance.DungeonLevel.IsOKToMove(tempPoint) && !monsters.Any(m => m.X == tempPoint.X && m.Y == tempPoint.Y))
            {
                caller.hasMoved = true;
                caller.Position = tempPoint;
            }
            else if (DungeonManager.Instance.DungeonLevel.IsOKToMove(new Point(tempPoint.X, caller.Position.Y)) && !monsters.Any(m => m.X == tempPoint.X && m.Y == caller.Position.Y))
            {
                // move to opposite location
                tempPoint.Y = caller.Position.Y;
                caller.hasMoved = true;
                caller.Position = tempPoint;
            }
            else if (DungeonManager.Instance.DungeonLevel.IsOKToMove(new Point(caller.Position.X, tempPoint.Y)) && !monsters.Any(m => m.X == caller.Position.X && m.Y == tempPoint.Y))
            {
                // move to opposite location
                tempPoint.X = caller.Position.X;
                caller.hasMoved = true;
                caller.Position = tempPoint;
            }
            else if (monsters.Where(m => m.Position == tempPoint).Count() > 0 && monsters.Where(m => m.Position == tempPoint).FirstOrDefault().hasMoved)
            {
                caller.hasMoved = true;
            }
            else if (caller.X == tempPoint.X && caller.Y == tempPoint.Y)
            {
                caller.hasMoved = true;
            }
            else if (monsters.Where(m => m.Position == tempPoint).Count() > 0 && monsters.Where(m => m.Position == tempPoint).FirstOrDefault().hasMoved == false)
            {
                caller.hasMoved = false;
            }
            else
                caller.hasMoved = true;
        }
    }
}

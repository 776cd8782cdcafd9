/*
 * Moves a monster one step toward a target. CalculateMoves fills caller.Moves, and the moves are
 * tried in ascending value order. The first square that the dungeon allows and that no monster
 * occupies is taken. The shared 'hasMoved' flag is true on every exit, whether or not a step was
 * taken.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Managers;

namespace RalvaNex.Helpers.Behaviors
{
    public class Lurker
    {
        public static void MoveToTarget(Monster caller, Point target)
        {
            IList<Monster> monsters = GameManager.Instance.CreatureManager.Monsters;

            caller.Flags["hasMoved"] = false;

            caller.CalculateMoves(target);
            // Ordering by value puts the lowest-scored direction first; each key is cast to int
            // and used as an index into DirectionVectors.
            caller.Moves = caller.Moves.OrderBy(m => m.Value).ToDictionary(p => p.Key, p => p.Value);

            for (int i = 0; i < caller.Moves.Count(); i++) // head towards target
            {
                Point tempPoint = DungeonHelper.AddPoints(caller.Position, GameManager.Instance.ActionManager.DirectionVectors.ElementAt((int)caller.Moves.ElementAt(i).Key).Value);
                tempPoint = DungeonLevel.ClampToDungeon(tempPoint);

                if (GameManager.Instance.DungeonLevel.IsOKToMove(tempPoint) && !monsters.Any(m => m.X == tempPoint.X && m.Y == tempPoint.Y))
                {
                    caller.Flags["hasMoved"] = true;
                    caller.Position = tempPoint;
                    return;
                }
            }

            caller.Flags["hasMoved"] = true;
        }
    }
}

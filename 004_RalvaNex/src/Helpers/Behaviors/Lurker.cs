/*
 * Moves a monster one step toward a target by trying the eight neighbouring squares from nearest
 * to farthest. It takes the first square that is open and has no monster on it. hasMoved always
 * ends true, whether the monster moved or was boxed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Managers;

namespace RalvaNex.Helpers.Behaviors
{
    public class Lurker
    {
        public static void MoveToTarget(Monster caller, System.Drawing.Point target)
        {
            IList<Monster> monsters = DungeonManager.Instance.CreatureManager.Monsters;
            caller.hasMoved = false;

            // Fills caller.Moves with the distance from each neighbour to the target, which is
            // then sorted ascending so the nearest square is tried first.
            caller.CalculateMoves(target);

            // order by distance
            caller.Moves = caller.Moves.OrderBy(m => m.Value).ToDictionary(p => p.Key, p => p.Value);

            // if the monster current position + direction is okay, move him there
            // unless there's a monster there already
            for (int i = 0; i < caller.Moves.Count(); i++)
            {
                // Turns each Direction key into its vector by using the enum's integer value as an
                // index into DirectionVectors. That only works if DirectionVectors lists its
                // vectors in the same order as the Direction values.
                System.Drawing.Point tempPoint = Dungeon.AddPoints(caller.Position, DungeonManager.Instance.ActionManager.DirectionVectors.ElementAt((int)caller.Moves.ElementAt(i).Key).Value);
                // Keeps the candidate square inside the dungeon before testing it.
                tempPoint = DungeonLevel.ClampToDungeon(tempPoint, false);

                if (DungeonManager.Instance.DungeonLevel.IsOKToMove(tempPoint) && !monsters.Any(m => m.X == tempPoint.X && m.Y == tempPoint.Y))
                {
                    caller.hasMoved = true;
                    caller.Position = tempPoint;
                    return;
                }
            }
            caller.hasMoved = true;
        }
    }
}

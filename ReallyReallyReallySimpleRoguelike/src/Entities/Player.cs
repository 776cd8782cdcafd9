/*
 * Represents the player creature, loaded from Creatures/Player.xml, which carries a sword
 * inventory. It moves by asking the current DungeonLevel of the shared DungeonManager whether a
 * target square is open. MovePlayer turns a direction and a distance into candidate points through
 * GetNewPosition and commits the first one that is allowed.
 */
using System.Collections.Generic;
using System.Drawing;
using ReallyReallyReallySimpleRoguelike.Managers;
using ReallyReallyReallySimpleRoguelikeData;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Player : Creature
    {        
        DungeonManager dungeonManager = DungeonManager.Instance;
        
        public Player(Point position)
        {
            TileData = TileData.ReadTileDataFromXML(@"Creatures/Player.xml");
            Position = position;
            Inventory = new List<Sword>();
        }

        public IList<Sword> Inventory { get; set; }
        
        public bool MovePlayer(Direction direction, int distance = 1)
        {
            // Tries the full distance first and then shorter ones. A jump of 3 that is blocked at
            // 3 but open at 2 lands at 2. Only each target square is checked, not the squares in
            // between. A distance of 0 or less returns false without moving.
            for (int d = distance; d > 0; d--)
            {   
                Point newPosition = GetNewPosition(direction, d);
                if (dungeonManager.DungeonLevel.IsOKToMove(newPosition))
                {
                    Position = newPosition;
                    return true;
                }
            }
            return false;
        }

        Point GetNewPosition(Direction direction, int distance)
        {
            // Y grows downward, so north subtracts from Y. Diagonal directions fall through the
            // switch and return the current position.
            Point newPosition = new Point(X, Y);
            switch (direction)
            {
                case Direction.N:
                    newPosition.Y -= distance;
                    break;

                case Direction.S:
                    newPosition.Y += distance;
                    break;

                case Direction.E:
                    newPosition.X += distance;
                    break;

                case Direction.W:
                    newPosition.X -= distance;
                    break;
            }
            return newPosition;
        }
    }
}

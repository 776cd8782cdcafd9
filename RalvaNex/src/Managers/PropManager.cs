/*
 * Keeps the current level's props: weapons, the stairwell, and reusable fireball and look tiles.
 * It writes them, plus the border walls, into the dungeon level's layers. AddProps places
 * Constants.NumberOfSwords weapons, each with tile data picked at random from Dungeon.Data.Props,
 * then one stairwell. PropsToTiles must run again after each DungeonLevel.Clear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RalvaNex.Entities.Props;
using RalvaNex.Enums;
using RalvaNex.Entities;
using SelvoDex;

namespace RalvaNex.Managers
{
    class PropManager
    {
        private IList<Tile> props;
        public Tile LookTile;
        public Fireball Fireball;

        public IList<Tile> Props
        {
            get { return props; }
        }

        public PropManager()
        {
            props = new List<Tile>();
            // Created once and reused; they reach the Effect layer only while Active.
            Fireball = new Fireball(new Point(), Direction.N);
            LookTile = new Tile();
        }

        public void AddStairwell(Point position)
        {
            props.Add(new Stairwell(position, Enums.StepDirection.Up));
            // Writes all props at once, so the new stairwell is in the layers before the next
            // redraw.
            PropsToTiles();
        }

        public void ClearProps()
        {
            props.Clear();
        }

        public void AddProps()
        {
            for (int i = 0; i < Constants.NumberOfSwords; i++)
            {
                int r = GameManager.Instance.Dungeon.DungeonBuilderRandom.Next(0, GameManager.Instance.Dungeon.Data.Props.Count);
                // GetValidRandomPoint(true) keeps swords off stairwells, monsters and the player.
                // Swords are not yet in the layers, so two can share a square.
                Weapon sword = new Weapon(GameManager.Instance.DungeonLevel.GetValidRandomPoint(true), GameManager.Instance.Dungeon.Data.Props.ElementAt(r).Value);
                props.Add(sword);
            }

            // GetValidRandomPoint(false) only requires a walkable, in-bounds square.
            AddStairwell(GameManager.Instance.DungeonLevel.GetValidRandomPoint(false));
        }

        public Weapon GetBestWeapon(Point location)
        {
            // Picks the weapon at the location with the most uses left. OrderBy is stable, so ties
            // go to the one added last. Last throws InvalidOperationException if no weapon is
            // there.
            return props.OfType<Weapon>().Where(s => s.Position == location).OrderBy(s => s.UsesRemaining).Last();
        }

        public void Add(Tile prop)
        {
            props.Add(prop);
        }

        public void Remove(Tile prop)
        {
            props.Remove(prop);
        }

        public void PropsToTiles()
        {
            // Props are written in list order, so a later prop on the same square overwrites an
            // earlier one. Walls go last and replace any prop on the border.
            props.ToList<Tile>().ForEach(s => GameManager.Instance.DungeonLevel.AddTile(s, Layers.Prop));
            
            if (Fireball.Active)
                GameManager.Instance.DungeonLevel.AddTile(Fireball, Layers.Effect);

            if (LookTile.Active)
                GameManager.Instance.DungeonLevel.AddTile(LookTile, Layers.Effect);

            GameManager.Instance.DungeonLevel.walls.ToList<Tile>().ForEach(w => GameManager.Instance.DungeonLevel.AddTile(w, Layers.Prop));
        }
    }
}

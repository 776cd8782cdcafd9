/*
 * Holds the loaded dungeon definition, its levels and static grid arithmetic. LoadData must run
 * first, because SetupLayers walks Data.Levels and each new level reads tile templates from
 * DungeonManager.Instance.Dungeon.Data.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Enums;
using SelvoDex;
using RalvaNex.Properties;
using System.IO;

namespace RalvaNex.Helpers
{
    internal class Dungeon
    {
        public DungeonData Data;

        public List<DungeonLevel> Levels;

        public Dungeon()
        {
            Levels = new List<DungeonLevel>();
        }

        /// <summary>
        /// Reads theme element Data from XML file.
        /// </summary>
        public void LoadData(string fileName)
        {
            // The file name is resolved under the CustomFolder application setting.
            Data = Files.ReadDataFromXML(Path.Combine(Settings.Default.CustomFolder, fileName));
        }

        public static Point AddPoints(Point A, Point B)
        {
            return new Point(A.X + B.X, A.Y + B.Y);
        }

        public static Point GetDistanceVector(Point A, Point B)
        {
            return new Point(B.X - A.X, B.Y - A.Y);
        }

        /// <summary>
        /// Manhattan distance: from (2,3) to (5,1) the vector is (3,-2), giving 3 + 2 = 5, so a
        /// diagonal step counts as two.
        /// </summary>
        public static int GetDistance(Point A, Point B)
        {
            Point distance;
            distance = GetDistanceVector(A, B);
            return Math.Abs(distance.X) + Math.Abs(distance.Y);
        }

        public void SetupLayers()
        {
            string dungeonName;
            int level = 1;

            // Only entries named "Random" build a level, but the counter advances for every entry,
            // so level numbers match list position. For example, ["Random", "Other", "Random"]
            // yields levels 1 and 3.
            foreach (string value in Data.Levels)
            {
                dungeonName = value;
                if (dungeonName == "Random")
                {
                    Levels.Add(new DungeonLevel(level, Constants.DungeonWidth, Constants.DungeonHeight));
                }

                level++;
            }
        }
    }
}

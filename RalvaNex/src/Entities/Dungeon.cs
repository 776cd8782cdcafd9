/*
 * Owns the dungeon's two seeded random generators, its list of levels and the data loaded from
 * XML. The constructor seeds both generators. LoadData has to run before SetupLayers and
 * SetupSound, because both read Data. Each DungeonLevel also reads its tile data through
 * GameManager.Instance.Dungeon.Data while it is being built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelvoDex;
using RalvaNex.Managers;
using RalvaNex.Helpers;
using RalvaNex.Properties;

namespace RalvaNex.Entities
{
    class Dungeon
    {
        public Random DungeonBuilderRandom;
        public Random MonsterRandom;

        public List<DungeonLevel> Levels = new List<DungeonLevel>();

        public DungeonData Data;

        public Dungeon()
        {
            SetRandomSeed();
        }

        private void SetRandomSeed()
        {
            // In both branches each generator is created from Session.TempSeed, so the two start
            // from the same seed. Only the else branch calls SeedHelper.SetSeed first.
            if (ApplicationManager.Instance.Profile.Session.UseTempSeed)
            {
                DungeonBuilderRandom = new Random(ApplicationManager.Instance.Profile.Session.TempSeed);
                MonsterRandom = new Random(ApplicationManager.Instance.Profile.Session.TempSeed);
            }
            else
            {
                SeedHelper.SetSeed();
                DungeonBuilderRandom = new Random(ApplicationManager.Instance.Profile.Session.TempSeed);
                MonsterRandom = new Random(ApplicationManager.Instance.Profile.Session.TempSeed);
            }
        }

        public void LoadData(string fileName)
        {
            // Reads CustomFolder/<fileName>/<fileName>.xml. For example, "Crypt" reads
            // CustomFolder/Crypt/Crypt.xml.
            Data = Files.ReadDataFromXML(Path.Combine(Settings.Default.CustomFolder, fileName, fileName + ".xml"));
            //set up seed for repeatability between machines.
            Data.Seed = ApplicationManager.Instance.Profile.Session.TempSeed;

            // Writes the data back, including the replaced Seed, to test.xml in the same folder.
            Files.WriteDataToXML(Path.Combine(Settings.Default.CustomFolder, fileName, "test.xml"), Data);
        }

        public void SetupLayers()
        {
            // levelCount goes up for every entry, including entries that add no level, so a
            // level's number is its position in Data.Levels. For example, ["Random", "Town",
            // "Random"] gives levels 1 and 3.
            int levelCount = 1;
            foreach (string level in Data.Levels)
            {
                switch (level)
                {
                    case "Random":
                        Levels.Add(new DungeonLevel(levelCount, Constants.DungeonWidth, Constants.DungeonHeight));
                        break;
                }
                levelCount++;
            }
        }

        public void SetupSound()
        {
            foreach (var sounds in Data.Sounds)
            {
                // Each Sounds entry is registered with the SoundManager under its key.
                GameManager.Instance.SoundManager.AddCustomSound(sounds.Key, sounds.Value);
            }
            
        }
    }
}

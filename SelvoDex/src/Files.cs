/*
 * Reads and writes the game's data files. A dungeon file lists its sounds, texts, players,
 * creatures, props, tiles and levels by relative path. ReadDataFromXML follows those paths,
 * loading text through TxtFileToString and tile definitions through ReadFromXML. WriteDataToXML
 * writes that list and, for players and creatures, each tile file through WriteTileDataToXML. The
 * tile writer builds its XML by hand with the element names XmlSerializer expects for TileData, so
 * ReadFromXML can read the output back. CopyFolder copies a folder tree recursively.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SelvoDex
{
    public static class Files
    {
        public static string TxtFileToString(string filePath)
        {
            string text;
            try
            {
                StreamReader reader = new StreamReader(filePath);
                text = reader.ReadToEnd();
                reader.Close();
            }
            catch
            {
                text = Path.GetFileName(filePath) + " not available.";
            }

            return text;
        }

        #region write tile XML

        /// <summary>
        /// Write a TileData XML file from a TileData object
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="tileData"></param>
        public static void WriteTileDataToXML(string filepath, TileData tileData)
        {
            // Defining the XmlDocument
            XmlDocument xd = new XmlDocument();

            // Defining the XmlDeclaration
            XmlDeclaration xmlDeclaration = xd.CreateXmlDeclaration("1.0", "utf-8", null);

            // Defining TileData element
            XmlNode tileDataNode = xd.AppendChild(xd.CreateElement("TileData"));

            // Inserting XmlDeclaration before document element
            xd.InsertBefore(xmlDeclaration, xd.DocumentElement);

            // Declare the xsi namespace
            string xsiPrefix = "http://www.w3.org/2001/XMLSchema-instance";

            // The xmlns attribute is created in the reserved xmlns namespace so XmlDocument treats
            // it as a namespace declaration; it binds the xsi prefix used by the schema location
            // attribute below.
            var multiNamespace = xd.CreateAttribute("xmlns", "xsi", "http://www.w3.org/2000/xmlns/");
            multiNamespace.Value = xsiPrefix;
            tileDataNode.Attributes.Append(multiNamespace);


            // Declare the schema location
            string schemaName = "../TileData.xsd";

            // The schema path is relative, so it points to TileData.xsd in the folder above the
            // saved file.
            XmlAttribute schemaLocation = xd.CreateAttribute("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            schemaLocation.Value = schemaName;
            tileDataNode.Attributes.Append(schemaLocation);


            // Write TileData data
            XmlNode nameNode = tileDataNode.AppendChild(xd.CreateElement("Name"));
            // The root is named TileData and each element carries the name of a TileData field,
            // which is what XmlSerializer looks for by default, so ReadFromXML can deserialize
            // this output; X and Y are not written and come back as 0.
            nameNode.InnerText = tileData.Name;


            XmlNode ImageCharacterNode = tileDataNode.AppendChild(xd.CreateElement("ImageCharacter"));
            ImageCharacterNode.InnerText = tileData.ImageCharacter;


            XmlNode descriptionNode = tileDataNode.AppendChild(xd.CreateElement("Description"));
            descriptionNode.InnerText = tileData.Description;


            XmlNode ForeColorNode = tileDataNode.AppendChild(xd.CreateElement("ForeColor"));
            ForeColorNode.InnerText = tileData.ForeColor;


            XmlNode BackColorNode = tileDataNode.AppendChild(xd.CreateElement("BackColor"));
            BackColorNode.InnerText = tileData.BackColor;


            XmlNode walkableNode = tileDataNode.AppendChild(xd.CreateElement("Walkable"));
            // bool.ToString gives "True" or "False"; lowering it gives the "true"/"false" form
            // that XmlSerializer accepts for a bool.
            walkableNode.InnerText = tileData.Walkable.ToString().ToLower();


            // Save the document
            xd.Save(filepath);
        }


        /// <summary>
        /// Deserializes one tile file. If deserialization fails, a placeholder that names the path
        /// is returned instead, so a file with bad content does not abort ReadDataFromXML. The
        /// stream is opened before the try, so a file that cannot be opened still throws to the
        /// caller.
        /// </summary>
        public static TileData ReadFromXML(string filepath)
        {
            var tileData = new TileData();
            //Create a new XmlSerializer instance with the type of the test class
            XmlSerializer SerializerObj = new XmlSerializer(typeof(TileData));

            //Create a new file stream for reading the XML file
            FileStream ReadFileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            try { tileData = (TileData)SerializerObj.Deserialize(ReadFileStream); }
            catch
            {
                // tileData is still the fresh object made before the try, because the failed cast
                // assignment never happened, so its fields can be filled in here.
                tileData.ForeColor = "Red";
                tileData.BackColor = "White";
                tileData.ImageCharacter = "?";
                tileData.Name = "missing file";
                tileData.Description = "missing file: " + filepath;
                tileData.Walkable = true;
            }


            ReadFileStream.Close();

            return tileData;
        }

        #endregion write XML

        #region Write entire tileset to XML
        /// <summary>
        /// Writes the dungeon list file. Each entry is a path built from its dictionary key,
        /// relative to this file's folder: key Rat in Creatures becomes Creatures/Rat.xml, using
        /// the platform's separator. Only player and creature tile files are written here. Sound,
        /// text, prop and tile entries just name files, and the values of Sounds and Texts are not
        /// used.
        /// </summary>
        public static void WriteDataToXML(string filepath, DungeonData data)
        {
            // Defining the XmlDocument
            XmlDocument xd = new XmlDocument();

            // Defining the XmlDeclaration
            XmlDeclaration xmlDeclaration = xd.CreateXmlDeclaration("1.0", "utf-8", null);

            // Defining DungeonData element
            XmlNode DungeonDataNode = xd.AppendChild(xd.CreateElement("DungeonData"));

            // Inserting XmlDeclaration before document element
            xd.InsertBefore(xmlDeclaration, xd.DocumentElement);

            // Declare the xsi namespace
            string xsiPrefix = "http://www.w3.org/2001/XMLSchema-instance";

            var multiNamespace = xd.CreateAttribute("xmlns", "xsi", "http://www.w3.org/2000/xmlns/");
            multiNamespace.Value = xsiPrefix;
            DungeonDataNode.Attributes.Append(multiNamespace);


            // Declare the schema location
            string schemaName = "../DungeonData.xsd";

            XmlAttribute schemaLocation = xd.CreateAttribute("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            schemaLocation.Value = schemaName;
            DungeonDataNode.Attributes.Append(schemaLocation);


            // Write DungeonData data
            XmlNode nameNode = DungeonDataNode.AppendChild(xd.CreateElement("Name"));
            nameNode.InnerText = data.Name;

            XmlNode descriptionNode = DungeonDataNode.AppendChild(xd.CreateElement("Description"));
            descriptionNode.InnerText = data.Description;

            XmlNode SoundsNode = DungeonDataNode.AppendChild(xd.CreateElement("Sounds"));
            foreach (var keyValuePair in data.Sounds)
            {
                XmlNode soundNode = SoundsNode.AppendChild(xd.CreateElement("Sound"));
                soundNode.InnerText = Path.Combine("Sound", keyValuePair.Key + ".wav");
            }

            XmlNode MessagesNode = DungeonDataNode.AppendChild(xd.CreateElement("Messages"));
            foreach (var keyValuePair in data.Texts)
            {
                XmlNode messageNode = MessagesNode.AppendChild(xd.CreateElement("Message"));
                messageNode.InnerText = Path.Combine("Texts", keyValuePair.Key + ".txt");
            }

            XmlNode PlayersNode = DungeonDataNode.AppendChild(xd.CreateElement("Players"));
            foreach (var keyValuePair in data.Players)
            {
                XmlNode PlayerNode = PlayersNode.AppendChild(xd.CreateElement("Player"));
                PlayerNode.InnerText = Path.Combine("Players", keyValuePair.Key + ".xml");

                // Players have a folder of their own, so a creature with the same key does not
                // overwrite the player's file.
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(filepath), "Players"));
                WriteTileDataToXML(Path.Combine(Path.GetDirectoryName(filepath), "Players", keyValuePair.Key + ".xml"), keyValuePair.Value);
            }

            XmlNode CreaturesNode = DungeonDataNode.AppendChild(xd.CreateElement("Creatures"));
            foreach (var keyValuePair in data.Creatures)
            {
                XmlNode CreatureNode = CreaturesNode.AppendChild(xd.CreateElement("Creature"));
                CreatureNode.InnerText = Path.Combine("Creatures", keyValuePair.Key + ".xml");

                WriteTileDataToXML(Path.Combine(Path.GetDirectoryName(filepath), "Creatures", keyValuePair.Key + ".xml"), keyValuePair.Value);
            }
            XmlNode PropsNode = DungeonDataNode.AppendChild(xd.CreateElement("Props"));
            foreach (var keyValuePair in data.Props)
            {
                XmlNode PropNode = PropsNode.AppendChild(xd.CreateElement("Prop"));
                PropNode.InnerText = Path.Combine("Props", keyValuePair.Key + ".xml");

            }

            XmlNode TilesNode = DungeonDataNode.AppendChild(xd.CreateElement("Tiles"));
            foreach (var keyValuePair in data.Tiles)
            {
                XmlNode TileNode = TilesNode.AppendChild(xd.CreateElement("Tile"));
                TileNode.InnerText = Path.Combine("Tiles", keyValuePair.Key + ".xml");
            }

            XmlNode LevelsNode = DungeonDataNode.AppendChild(xd.CreateElement("Levels"));
            foreach (var level in data.Levels)
            {
                XmlNode LevelNode = LevelsNode.AppendChild(xd.CreateElement("Level"));
                // Level entries are written as the strings given, with no path building and no
                // file write.
                LevelNode.InnerText = level;
            }

            // Save the document
            xd.Save(filepath);
        }

        /// <summary>
        /// Loads a dungeon list file and each file it names. Entries are found with
        /// GetElementsByTagName, which searches the whole document. Each relative entry is resolved
        /// against the dungeon file's folder, and its key is the file name without extension. For
        /// data/Dungeon.xml with entry Creatures/Rat.xml, the key is Rat and the tile is read from
        /// data/Creatures/Rat.xml.
        /// </summary>
        public static DungeonData ReadDataFromXML(string filepath)
        {
            var data = new DungeonData();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources, such as DTDs, that the
            // file references.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filepath);
            XmlNodeList nameNode = xmlDoc.GetElementsByTagName("Name");
            XmlNodeList descriptionNode = xmlDoc.GetElementsByTagName("Description");

            XmlNodeList SoundNode = xmlDoc.GetElementsByTagName("Sound");
            XmlNodeList MessageNode = xmlDoc.GetElementsByTagName("Message");
            XmlNodeList PlayerNode = xmlDoc.GetElementsByTagName("Player");
            XmlNodeList CreatureNode = xmlDoc.GetElementsByTagName("Creature");
            XmlNodeList PropNode = xmlDoc.GetElementsByTagName("Prop");
            XmlNodeList TileNode = xmlDoc.GetElementsByTagName("Tile");
            XmlNodeList LevelNode = xmlDoc.GetElementsByTagName("Level");

            // Index 0 is the first Name in document order, which is the dungeon's own name because
            // WriteDataToXML writes it first. If there is no Name element, the indexer yields null
            // and this line throws.
            data.Name = nameNode[0].InnerText;
            data.Description = descriptionNode[0].InnerText;

            foreach (XmlNode node in MessageNode)
            {
                // Texts map a key to file contents; an unreadable text file stores
                // TxtFileToString's "not available" message instead of failing. Dictionary.Add
                // throws when two entries in one collection share a file name, such as Texts/a.txt
                // listed twice.
                data.Texts.Add(Path.GetFileNameWithoutExtension(node.InnerText), TxtFileToString(Path.Combine(Path.GetDirectoryName(filepath), node.InnerText)));
            }
            foreach (XmlNode node in SoundNode)
            {
                // Sounds store only the resolved path; the .wav file itself is not opened here.
                data.Sounds.Add(Path.GetFileNameWithoutExtension(node.InnerText), Path.Combine(Path.GetDirectoryName(filepath), node.InnerText));
            }
            foreach (XmlNode node in PlayerNode)
            {
                // A tile file that fails to deserialize becomes ReadFromXML's placeholder, while
                // one that cannot be opened throws out of this method.
                data.Players.Add(Path.GetFileNameWithoutExtension(node.InnerText), ReadFromXML(Path.Combine(Path.GetDirectoryName(filepath), node.InnerText)));
            }
            foreach (XmlNode node in CreatureNode)
            {
                data.Creatures.Add(Path.GetFileNameWithoutExtension(node.InnerText), ReadFromXML(Path.Combine(Path.GetDirectoryName(filepath), node.InnerText)));
            }
            foreach (XmlNode node in PropNode)
            {

                data.Props.Add(Path.GetFileNameWithoutExtension(node.InnerText), ReadFromXML(Path.Combine(Path.GetDirectoryName(filepath), node.InnerText)));
            }
            foreach (XmlNode node in TileNode)
            {

                data.Tiles.Add(Path.GetFileNameWithoutExtension(node.InnerText), ReadFromXML(Path.Combine(Path.GetDirectoryName(filepath), node.InnerText)));
            }
            foreach (XmlNode node in LevelNode)
            {
                data.Levels.Add(node.InnerText);
            }

            return data;
        }
        #endregion

        #region copy folder contents
        /// <summary>
        /// A perfect copy of all folders and files and folders...in a folder to another folder.
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <param name="overwrite"></param>
        public static void CopyFolder(string sourcePath, string targetPath, bool overwrite)
        {
            // Files are copied first, then each subfolder is copied by recursing with the matching
            // target path, so the tree is walked depth first.
            if (Directory.Exists(sourcePath))
            {
                string[] files = Directory.GetFiles(sourcePath);

                // Copy the files and overwrite destination files if they already exist.
                foreach (string file in files)
                {
                    // Use static Path methods to extract only the file name from the path.
                    var fileName = Path.GetFileName(file);
                    var destFile = Path.Combine(targetPath, fileName);
                    // A target folder is created only when a file is about to be copied into it,
                    // so a source folder with no files anywhere below it produces no target
                    // folder.
                    Directory.CreateDirectory(targetPath);
                    // With overwrite false, existing destination files are skipped here, so
                    // File.Copy is never asked to replace one and does not throw for that reason.
                    if (overwrite || !File.Exists(destFile))
                    {
                        File.Copy(file, destFile, overwrite);
                    }
                }
                // Process directories recursively
                var dirs = Directory.GetDirectories(sourcePath);
                foreach (string dir in dirs)
                {
                    var folderName = Path.GetFileName(dir);
                    var destFolder = Path.Combine(targetPath, folderName);
                    CopyFolder(dir, destFolder, overwrite);
                }

            }
            else
            {
                // A missing source prints a message and blocks until a key is pressed; nothing is
                // copied and no exception is thrown.
                Console.WriteLine("Source path does not exist!");
                Console.ReadKey();
            }

        }
        #endregion
    }
}

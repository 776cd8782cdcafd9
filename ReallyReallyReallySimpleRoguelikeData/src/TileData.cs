/*
 * Reads one tile's name, display character, color and position from an XML file under Content,
 * falling back to a placeholder tile when reading fails.
 */
using System.IO;
using System.Xml.Serialization;

namespace ReallyReallyReallySimpleRoguelikeData
{
    public class TileData // these are just fields for the XmlSerializer to use.
    {
        public string Name;
        public string ImageCharacter;
        public string Color;
        public int X;
        public int Y;

        public static TileData ReadTileDataFromXML(string filename)
        {
            TileData retVal = new TileData();
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(TileData));
                // The path is relative to the working directory, and the stream is closed even if
                // deserialization throws.
                using (FileStream file = new FileStream(@"Content/" + filename, FileMode.Open, FileAccess.Read))
                {
                    retVal = (TileData)reader.Deserialize(file);
                }
            }
            catch
            {
                // Any exception, including malformed XML, yields a red "?" tile, and X and Y stay
                // 0 from the fresh instance.
                retVal.Color = "Red";
                retVal.ImageCharacter = "?";
                retVal.Name = "missing file";
            }
            return retVal;
        }
    }
}

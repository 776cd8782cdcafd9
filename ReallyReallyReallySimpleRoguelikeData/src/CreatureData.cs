/*
 * Reads a creature's hit count from an XML file under Content/Creatures using XmlSerializer; any
 * file or XML error propagates to the caller.
 */
using System.IO;
using System.Xml.Serialization;

namespace ReallyReallyReallySimpleRoguelikeData
{
    public class CreatureData  // these are just fields for the XmlSerializer to use.
    {
        public int Hits;
        public static CreatureData ReadCreatureDataFromXML(string filename)
        {
            CreatureData retVal = new CreatureData();

            XmlSerializer reader = new XmlSerializer(typeof(CreatureData));
            // The path is relative to the process working directory, and the using block closes
            // the stream even when Deserialize throws.
            using (FileStream file = new FileStream(@"Content/Creatures/" + filename, FileMode.Open, FileAccess.Read))
            {
                retVal = (CreatureData)reader.Deserialize(file);
            }
            return retVal;
        }
    }


}

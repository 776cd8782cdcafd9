/*
 * Holds high-score entries in a form DataContractSerializer can store; each entry is a
 * string-to-string map, and Clone copies that map so the copy can change independently.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SelvoDex
{
    [DataContract]
    public class HighScoreData
    {
        [DataMember]
        public List<HighScoreEntry> Entries = new List<HighScoreEntry>();
    }

    [DataContract]
    public class HighScoreEntry : ICloneable
    {
        [DataMember]
        public Dictionary<string, string> Data = new Dictionary<string, string>();

        public object Clone()
        {
            return new HighScoreEntry()
            {
                Data = new Dictionary<string, string>(Data)
            };
        }
    }
}

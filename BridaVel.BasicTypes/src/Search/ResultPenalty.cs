/*
 * Describes one penalty applied to a search result: a name, an integer amount and whether it came
 * from a filter. The static strings are the known names. The object can be written either by a
 * data contract serializer, through its DataMember properties, or by the internal binary
 * serialize/deserialize pair.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    [DataContract]
    public class ResultPenalty
    {
        public static readonly String UnconfirmedAlignment = "UnconfirmedAlignment";
        public static readonly String Formatting = "Formatting";
        public static readonly String Placeables = "Placeables";
        public static readonly String ReverseTranslation = "ReverseTranslation";
        public static readonly String IndirectTranslation = "IndirectTranslation";
        /// <summary>
        /// The stored name is "MissingTags", with a trailing s unlike the field name, so compare
        /// against the field's value.
        /// </summary>
        public static readonly String MissingTag = "MissingTags";
        public static readonly String StrictPunctuation = "StrictPunctuation";
        public static readonly String InContextMatch = "InContextMatch";

        #region Properties
        [DataMember] public String Name { get; set; }

        [DataMember]
        public int Penalty { get; set;}

        [DataMember]
        public bool FromFilter { get; set;}

        #endregion

        #region Serialization
        /// <summary>
        /// deserialize reads the fields in the same order, Name, Penalty and FromFilter, so any
        /// change to one side must be matched on the other.
        /// </summary>
        internal void serialize(System.IO.BinaryWriter writer)
        {
            SerializeUtil.writeString(writer, Name);
            writer.Write(Penalty);
            writer.Write(FromFilter);
        }

        internal void deserialize(System.IO.BinaryReader reader)
        {
            Name = DeserializeUtil.readString(reader);
            Penalty = reader.ReadInt32();
            FromFilter = reader.ReadBoolean();
        }

        #endregion
    }
}

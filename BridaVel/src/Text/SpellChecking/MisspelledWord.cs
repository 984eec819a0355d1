/*
 * A misspelled word and its start position, stored as a data contract under the short names "txt"
 * and "idx", with Length taken from Text.
 */
using System.Runtime.Serialization;


namespace BridaVel.Text.SpellChecking
{
    [DataContract]
    public class MisspelledWord
    {
        [DataMember(Name = "txt")]
        public readonly string Text;

        public int Length { get { return Text.Length; } }
        [DataMember(Name = "idx")]
        public readonly int Position;
        public MisspelledWord(string text, int startIndex)
        { Text = text; Position = startIndex; }
    }
}

/*
 * Records the insertion of one word at a word and character position within a fuzzy-match edit
 * list. It serializes behind its type tag and prints a one-line text form.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class InsertAction : EditAction
    {
        private string mWord;

        public InsertAction() { }

        public InsertAction(int wordPosition, int charPosition, string word)
            : base(wordPosition, charPosition)
        {
            mWord = word;
        }

        public override void serialize(BinaryWriter writer)
        {
            // The insert tag comes first; FuzzyActions consumes it before calling deserialize, so
            // deserialize starts at the base position field.
            writer.Write(akInsert);
            base.serialize(writer);
            SerializeUtil.writeString(writer, mWord);
        }

        public override void deserialize(BinaryReader reader)
        {
            base.deserialize(reader);
            mWord = DeserializeUtil.readString(reader);
        }

        public override string AsTextUsingWordPosition(bool zeroBased)
        {
            // With zeroBased false the position is shifted by one, so wordPosition 0 with word "a"
            // prints pos=1 action=insert("a").
            return string.Format("pos={0} action=insert(\"{1}\")", zeroBased ? wordPosition : wordPosition + 1, mWord);
        }

        public override string AsTextUsingCharPosition(bool zeroBased)
        {
            return string.Format("pos={0} action=insert(\"{1}\")", zeroBased ? charPosition : charPosition + 1, mWord);
        }

        public string word
        {
            get { return mWord; }
            set { mWord = value; }
        }
    }
}

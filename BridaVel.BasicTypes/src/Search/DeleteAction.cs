/*
 * Records the removal of one word at a word and character position within a fuzzy-match edit list.
 * It writes itself to a binary stream behind its type tag and can print a one-line text form.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeleteAction : EditAction
    {
        private string mWord;

        public DeleteAction() { }

        public DeleteAction(int wordPosition, int charPosition, string word)
            : base(wordPosition, charPosition)
        {
            mWord = word;
        }

        public override void serialize(BinaryWriter writer)
        {
            // The tag is written first so that FuzzyActions can pick the subclass before calling
            // deserialize, which is why deserialize does not read it back.
            writer.Write(akDelete);
            base.serialize(writer);
            SerializeUtil.writeString(writer, mWord);
        }

        public override string AsTextUsingWordPosition(bool zeroBased)
        {
            // Positions print one-based unless zeroBased is set; wordPosition 2 with word "the"
            // gives pos=3 action=delete("the").
            return string.Format("pos={0} action=delete(\"{1}\")", zeroBased ? wordPosition : wordPosition + 1, mWord);
        }

        public override string AsTextUsingCharPosition(bool zeroBased)
        {
            return string.Format("pos={0} action=delete(\"{1}\")", zeroBased ? charPosition : charPosition + 1, mWord);
        }

        public override void deserialize(BinaryReader reader)
        {
            base.deserialize(reader);
            mWord = DeserializeUtil.readString(reader);
        }

        public string word
        {
            get { return mWord; }
            set { mWord = value; }
        }
    }
}

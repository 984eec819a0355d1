/*
 * An edit action that records replacing one word with another at a word and character position,
 * with binary serialization and two text forms of the same replacement.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class ReplaceAction : EditAction
    {
        private String mOrgWord;
        private String mNewWord;

        public ReplaceAction()
            : base()
        { }

        public ReplaceAction(int wordPosition, int charPosition, String orgWord, String newWord)
            : base(wordPosition, charPosition)
        {
            mOrgWord = orgWord;
            mNewWord = newWord;
        }

        /// <summary>
        /// Writes the akReplace tag before the base fields and the two words. deserialize does not
        /// read that tag, so it expects a reader already positioned past it.
        /// </summary>
        public override void serialize(BinaryWriter writer)
        {
            writer.Write(akReplace);
            base.serialize(writer);
            SerializeUtil.writeString(writer, mOrgWord);
            SerializeUtil.writeString(writer, mNewWord);
        }

        public override void deserialize(BinaryReader reader)
        {
            base.deserialize(reader);
            mOrgWord = DeserializeUtil.readString(reader);
            mNewWord = DeserializeUtil.readString(reader);
        }

        /// <summary>
        /// Positions print one-based unless zeroBased is set; e.g. wordPosition 3 with words "a"
        /// and "b" gives pos=4 action=replace("a","b").
        /// </summary>
        public override String AsTextUsingWordPosition(bool zeroBased)
        {
            return String.Format("pos={0} action=replace(\"{1}\",\"{2}\")", zeroBased ? wordPosition : wordPosition + 1, mOrgWord, mNewWord);
        }

        /// <summary>
        /// Same format, using charPosition in place of wordPosition.
        /// </summary>
        public override String AsTextUsingCharPosition(bool zeroBased)
        {
             return String.Format("pos={0} action=replace(\"{1}\",\"{2}\")", zeroBased ? charPosition : charPosition + 1, mOrgWord, mNewWord);
        }

        public String orgWord
        {
            get { return mOrgWord; }
            set { mOrgWord = value; }
        }

        public String newWord
        {
            get { return mNewWord; }
            set { mNewWord = value; }
        }
    }
}

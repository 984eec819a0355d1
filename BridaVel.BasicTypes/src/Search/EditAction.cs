/*
 * Base for a single word edit in a fuzzy match, holding a word position, a character position and
 * a repaired flag. Subclasses write a type tag, then this base part, then their own data.
 * FuzzyActions reads the tag to choose the subclass and then calls its deserialize.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class EditAction
    {
        /// <summary>
        /// These tag values are the only ones FuzzyActions.deserializeAction recognises; changing
        /// one breaks reading of existing streams.
        /// </summary>
        public const byte akReplace = 0;
        public const byte akInsert = 1;
        public const byte akDelete = 2;

        private int mPosition;
        /// <summary>
        /// The character position is not part of serialize or deserialize, so a deserialized action
        /// keeps the default 0 here.
        /// </summary>
        private int mCharPosition;
        private bool mRepaired;

        public abstract string AsTextUsingWordPosition(bool zeroBased);
        public abstract string AsTextUsingCharPosition(bool zeroBased);

        public EditAction() { }

        public EditAction(int wordPosition, int charPosition)
        {
            mPosition = wordPosition;
            mCharPosition = charPosition;
        }

        /// <summary>
        /// Writes the word position one-based, which deserialize reads back as a word
        /// position minus one. Both orders must stay in step with each other.
        /// </summary>
        public virtual void serialize(BinaryWriter writer)
        {
            writer.Write(mPosition + 1);
            writer.Write(mRepaired);
        }

        public virtual void deserialize(BinaryReader reader)
        {
            mPosition = reader.ReadInt32() - 1;
            mRepaired = reader.ReadBoolean();
        }

        public int wordPosition
        {
            get { return mPosition; }
            set { mPosition = value; }
        }

        public int charPosition
        {
            get { return mCharPosition; }
            set { mCharPosition = value; }
        }

        public bool repaired
        {
            get { return mRepaired; }
            set { mRepaired = value; }
        }
    }
}

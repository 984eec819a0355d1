/*
 * An ordered list of edit actions that can be written to and read from a binary stream and printed
 * as text. serialize writes the count and then lets each action write its own tag and data.
 * deserialize replaces the contents by reading the count and rebuilding each action from its tag.
 * The text forms join each action's own text, with a pipe after every entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [KnownType(typeof(InsertAction))]
    [KnownType(typeof(DeleteAction))]
    [KnownType(typeof(ReplaceAction))]
    [ClassInterface(ClassInterfaceType.None)]
    public class FuzzyActions : List<EditAction>
    {
        public FuzzyActions()
        {
        }

        public void serialize(BinaryWriter writer)
        {
            // The count is written before the actions, so deserialize knows how many entries to
            // read.
            writer.Write(Count);
            ForEach(delegate(EditAction action) { action.serialize(writer); });
        }

        public void deserialize(BinaryReader reader)
        {
            // Existing entries are cleared first, so deserialize replaces the list instead of
            // appending to it.
            Clear();
            int count = reader.ReadInt32();
            for (var i = 0; i < count; ++i)
            {
                Add(deserializeAction(reader));
            }
        }

        public String AsTextUsingWordPosition(bool zeroBased)
        {
            StringBuilder output = new StringBuilder();
            // The separator follows every entry, including the last, so one insert gives pos=3
            // action=insert("x")| and an empty list gives an empty string.
            ForEach(delegate(EditAction action) { output.Append(action.AsTextUsingWordPosition(zeroBased)).Append("|"); });
            return output.ToString();
        }

        public String AsTextUsingCharPosition(bool zeroBased)
        {
            StringBuilder output = new StringBuilder();
            ForEach(delegate(EditAction action) { output.Append(action.AsTextUsingCharPosition(zeroBased)).Append("|"); });
            return output.ToString();
        }

        private EditAction deserializeAction(BinaryReader reader)
        {
            EditAction output = null;
            // The type tag written by each subclass's serialize is read here, and the matching
            // subclass then reads the rest.
            switch (reader.ReadByte())
            {
                case EditAction.akReplace:
                    output = new ReplaceAction();
                    break;
                case EditAction.akInsert:
                    output = new InsertAction();
                    break;
                case EditAction.akDelete:
                    output = new DeleteAction();
                    break;
                default:
                    // An unrecognised tag returns null, and deserialize adds that null to the list
                    // as an entry.
                    return null;
            }
            output.deserialize(reader);
            return output;
        }
    }
}

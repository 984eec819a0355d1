/*
 * Reads strings stored as a 32-bit character count followed by that many characters, either
 * building the string or simply moving past it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DeserializeUtil
    {
        public static string readString(BinaryReader reader)
        {
            // The count is in characters decoded through the reader's encoding, not in bytes, and
            // a count of zero yields an empty string.
            return new string(reader.ReadChars(reader.ReadInt32()));
        }

        public static void skipString(BinaryReader reader)
        {
            reader.ReadChars(reader.ReadInt32());
        }
    }
}

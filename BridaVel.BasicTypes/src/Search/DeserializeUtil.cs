using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DeserializeUtil
    {
        /// <summary>
        /// Reads a length given as an Int32 char count, then that many chars in the reader's
        /// encoding.
        /// </summary>
        public static string readString(BinaryReader reader)
        {
            int size = reader.ReadInt32();
            return new string(reader.ReadChars(size));
        }

        /// <summary>
        /// Advances the reader past one length-prefixed string and discards its characters.
        /// </summary>
        public static void skipString(BinaryReader reader)
        {
            int size = reader.ReadInt32();
            Char[] chars = reader.ReadChars(size);
        }
    }
}

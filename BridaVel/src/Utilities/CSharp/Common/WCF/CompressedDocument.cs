/*
 * Holds a deflate-compressed copy of a stream as a data-contract byte array, prefixed with four
 * length bytes. Compress fills the array from a stream, and Decompress rebuilds the data as a
 * readable MemoryStream.
 */
namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.Serialization;

    [DataContract]
    public class CompressedDocument
    {
        [DataMember]
        byte[] mContent;

        public void Compress(Stream value)
        {
            using (var ms = new MemoryStream())
            {
                var srcLenBytes = BitConverter.GetBytes(value.Length);
                // Writes the first four of the eight bytes BitConverter returns for the long
                // length; Decompress reads them back as an Int32.
                ms.Write(srcLenBytes, 0, 4);
                // leaveOpen keeps ms usable after the deflate stream is disposed, and that
                // disposal flushes the last compressed block before ToArray is called.
                using (var deflate = new DeflateStream(ms, CompressionMode.Compress, true))
                    value.CopyTo(deflate);
                mContent = ms.ToArray();
            }

        }

        public Stream Decompress()
        {
            var srcLen = BitConverter.ToInt32(mContent, 0);
            if (srcLen < 0)
                throw new InvalidDataException("The compressed document declares an invalid length.");

            var output = new MemoryStream();
            using (var deflate = new DeflateStream(new MemoryStream(mContent, 4, mContent.Length-4), CompressionMode.Decompress))
            {
                var buffer = new byte[81920];
                long remaining = srcLen;
                // Reads at most the declared length and stops early if the data runs out. A length
                // of 100000 takes one read of 81920 bytes and one of 18080.
                while (remaining > 0)
                {
                    var read = deflate.Read(buffer, 0, (int)Math.Min(buffer.Length, remaining));
                    if (read <= 0)
                        break;
                    output.Write(buffer, 0, read);
                    remaining -= read;
                }
            }

            // Rewound so the caller reads from the start.
            output.Position = 0;
            return output;
        }
    }
}

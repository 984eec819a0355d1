using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using BridaVel.Utilities.CSharp.Common.XML;

namespace BridaVel.Utilities.CSharp.Common.IO
{
    public static class StreamExtensions
    {
        public const int DefaultBufferSize = 65536;

        /// <summary>
        /// Creates a compressed stream from the given (possibly uncompressed) source stream.
        /// The returned stream is a buffered in a temporary file.
        /// The streams are rewound before and after this operation.
        /// </summary>
        public static Stream CompressedStream(this Stream stream, bool leaveOpen = false)
        {
            // The temporary stream holds the compressed result, and the caller owns it and must
            // dispose it.
            Stream compressed = new TemporaryStream();
            // Reading starts from the beginning, so the stream must support seeking.
            stream.Position = 0;
            // The compressor wraps the temporary stream, which is always left open so it can be
            // returned below.
            using (Stream compressor = new DeflateStream(compressed, CompressionMode.Compress, true))
            {
                // Disposing the compressor at the end of the using block flushes the last
                // compressed block before the position is reset.
                stream.CopyTo(compressor);
            }

            compressed.Position = 0;
            return compressed;
        }

        /// <summary>
        /// Creates a decompressed stream from the given (possibly compressed) source stream.
        /// The returned stream is a buffered in a temporary file.
        /// The streams are rewound before and after this operation.
        /// </summary>
        public static Stream DecompressedStream(this Stream stream, bool leaveOpen = false)
        {
            Stream decompressed = new TemporaryStream();
            stream.Position = 0;
            // Here leaveOpen applies to the source stream, so by default the source is closed
            // afterwards.
            using (Stream decompressor = new DeflateStream(stream, CompressionMode.Decompress, leaveOpen))
            {
                decompressor.CopyTo(decompressed);
            }

            decompressed.Position = 0;
            return decompressed;
        }

        /// <summary>
        /// Reads the given stream and returns its contents as a string.
        /// Note: Uses UTF-8 and detects the encoding if not specified in order to avoid data loss.
        /// </summary>
        public static string ReadAllText(this Stream stream, Encoding encoding = null, bool leaveOpen = true,
            int bufferSize = DefaultBufferSize)
        {
            stream.Position = 0;
            // With no encoding given, UTF-8 is assumed but a byte order mark can switch the
            // detected encoding; a given encoding is used as it is.
            using (var reader = new StreamReader(stream, encoding ?? Encoding.UTF8, encoding == null, bufferSize,
                leaveOpen))
            {
                return reader.ReadToEnd();
            }
        }

        public static void WriteStartElement(this StreamWriter writer, XmlReader reader, bool addNewLine = true)
        {
            if (addNewLine)
                writer.WriteLine(reader.GetNodeString());
            else writer.Write(reader.GetNodeString());
            // Moves past the node just written, so the next call sees the following node.
            reader.Read();
        }

        public static void WriteEndElement(this StreamWriter writer, XmlReader reader, bool addNewLine = true)
        {
            if (addNewLine)
                writer.WriteLine(reader.GetNodeString());
            else writer.Write(reader.GetNodeString());
            reader.Read();
        }

        public static void WriteNode(this StreamWriter writer, XmlReader reader, bool addNewLine = true)
        {
            if (addNewLine)
                writer.WriteLine(GetNodeContent(reader));
            else writer.Write(GetNodeContent(reader));
        }

        private static string GetNodeContent(XmlReader reader)
        {
            string result;

            if (reader.NodeType != XmlNodeType.Element)
            {
                result = reader.GetNodeString();
                reader.Read();
            }
            else result = reader.ReadOuterXml();

            return result;
        }
    }
}

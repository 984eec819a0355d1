/*
 * Serializes objects with DataContractSerializer into binary XML, optionally Deflate-compressed,
 * and reverses the process. The compressing paths buffer the whole serialized form in a
 * MemoryStream before copying it into or out of a DeflateStream. DeepClone reuses Serialize and
 * Deserialize, round-tripping an object through memory to get fresh instances.
 */
using System.Runtime.Serialization;
using System.IO;
using System.IO.Compression;
using System;
using System.Xml;

namespace BridaVel.Serialization
{
    public static class DeepCloningExtensions
    {
        /// <summary>
        /// much more expensive than a shallow clone 
        /// </summary>
        public static T DeepClone<T> (this T obj)
        {
            // Only state that DataContractSerializer can write survives the clone, and the result
            // is built from new instances.
            using (MemoryStream stm = new MemoryStream())
            {
                Serializer.Serialize(obj, stm);
                // Rewinding is needed; otherwise the reader starts at the end of the stream and
                // finds nothing.
                stm.Position = 0;
                return Serializer.Deserialize<T>(stm);
            }
        }

    }
    public static class Serializer
    {
        public static void SerializeAndCompress<T>(T obj, Stream outputStream)
        {
            using (MemoryStream stm = new MemoryStream())
            {
                Serialize(obj, stm);
                stm.Position = 0;

                // leaveOpen true keeps the caller's stream usable, and disposing the DeflateStream
                // at the end of this block flushes the final compressed data.
                using (DeflateStream cmpstm = new DeflateStream(outputStream, CompressionMode.Compress, true))
                {
                    stm.CopyTo(cmpstm);
                }
            }
        }

        public static byte[] SerializeAndCompress<T>(T obj)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                SerializeAndCompress<T>(obj, outputStream);
                // Safe to read here because the inner call has already disposed, and so flushed,
                // its DeflateStream.
                return outputStream.ToArray();
            }
        }

        public static T DecompressAndDeserialize<T>(Stream inputStream)
        {
            using (MemoryStream stm = new MemoryStream())
            {
                // The caller's stream stays open; the whole payload is decompressed into memory
                // before deserializing.
                using (DeflateStream cmpstm = new DeflateStream(inputStream, CompressionMode.Decompress, true))
                {
                    cmpstm.CopyTo(stm);
                }
                stm.Position = 0;
                return Deserialize<T>(stm);
            }
        }



        public static void Serialize<T>(T obj, Stream outputStream)
        {
            // A binary writer with no dictionary or session, and ownsStream false, so disposing it
            // flushes into outputStream without closing it.
            using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(outputStream, null, null, false))
            {
                DataContractSerializer binFmt = new DataContractSerializer(typeof(T));
                binFmt.WriteObject(writer, obj);
            }
        }

        public static T Deserialize<T>(Stream inputStream)
        {
            // Max quotas lift the reader's size limits; the reader is not disposed, which leaves
            // inputStream to the caller.
            XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(inputStream, XmlDictionaryReaderQuotas.Max);
            DataContractSerializer binFmt = new DataContractSerializer(typeof(T));
            return (T)binFmt.ReadObject(reader);
        }
    }
}

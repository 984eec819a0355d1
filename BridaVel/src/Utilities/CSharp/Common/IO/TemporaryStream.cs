using System;
using System.IO;

namespace BridaVel.Utilities.CSharp.Common.IO
{
    /// <summary>
    /// A read/write stream buffered in a temporary file, which is deleted when the stream is closed.
    /// The capacity only sizes the buffer.
    /// </summary>
    public class TemporaryStream : FileStream
    {
        public TemporaryStream() : this(0L)
        {
        }

        public TemporaryStream(long capacity)
            : base(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None,
                   (int)Math.Min(Math.Max(capacity, 4096L), 1L << 20), FileOptions.DeleteOnClose)
        {
        }

        public static TemporaryStream CreateWithSameCapacityAs(Stream stream)
        {
            return new TemporaryStream(stream.CanSeek ? stream.Length : 0L);
        }
    }
}

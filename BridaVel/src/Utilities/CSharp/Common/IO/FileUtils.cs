using System.IO;

namespace BridaVel.Utilities.CSharp.Common.IO
{
    public static class FileUtils
    {
        /// <summary>
        /// Buffer size in bytes used by default, 16 × 1024 = 16384.
        /// </summary>
        const int DefaultBufferSize = 16 * 1024;

        /// <summary>
        /// Opens a file stream that gets deleted when it is closed.
        /// </summary>
        public static FileStream OpenDeleteOnCloseFileStream(string path,
        FileAccess access = FileAccess.Read,
        int bufferSize = DefaultBufferSize,
        FileShare share = FileShare.None,
        FileOptions options = FileOptions.SequentialScan)
        {
            // Always added on top of any options given, so the file is deleted when the stream is
            // closed.
            options |= FileOptions.DeleteOnClose;

            // FileMode.Open makes this throw if the file does not exist.
            return new FileStream(path, FileMode.Open, access, share, bufferSize, options);
        }

        /// <summary>
        /// Opens a file stream to a temporary file that gets created and deleted when it is closed.
        /// </summary>
        public static FileStream CreateDeleteOnCloseTemporaryFileStream(FileAccess access = FileAccess.ReadWrite,
        int bufferSize = DefaultBufferSize,
        FileShare share = FileShare.None,
        FileOptions options = FileOptions.SequentialScan)
        {
            // GetTempFileName creates an empty file, which is opened and then deleted on close.
            return OpenDeleteOnCloseFileStream(Path.GetTempFileName(), access, bufferSize, share, options);
        }

        public static bool TryDeleteFile(string filename)
        {
            try
            {
                // A missing file counts as success.
                if (File.Exists(filename)) File.Delete(filename);
                return true;
            }
            catch
            {
            }

            return false;
        }


        /// <summary>
        /// Tries to move a file from the source path to the destination path with options to overwrite destination files if they exist.
        /// </summary>
        /// <param name="sourceFilename">Source path.</param>
        /// <param name="destinationFilename">Destination path.</param>
        /// <param name="overwrite">Whether to delete destination files when they exists.</param>
        /// <returns>True if the move was successful and false otherwise.</returns>
        public static bool TryMoveFile(this string sourceFilename, string destinationFilename, bool overwrite = true)
        {
            try
            {
                // A failed delete is only noticed through the Exists check below, which then
                // returns false.
                if (overwrite) TryDeleteFile(destinationFilename);

                // With overwrite false, an existing destination makes this return false without
                // moving anything.
                if (!File.Exists(destinationFilename))
                {
                    File.Move(sourceFilename, destinationFilename);
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace BridaVel.Utilities.CSharp.Common
{
    /// <summary>
    /// Class contains support methods to work with win32 dlls. Can be extended to add additional functionality.
    /// </summary>
    public class DllUtils
    {
        /// <summary>
        /// SetLastError = true is what lets Marshal.GetLastWin32Error below report why the load
        /// failed; without it the code read would not belong to this call.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(String dllFilePath, IntPtr hFile, UInt32 dwFlags);

        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr dllPointer);

        /// <summary>
        /// Ansi because GetProcAddress takes function names only as single-byte strings.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr dllPointer, string functionName);

        /// <summary>
        /// Loads the win32 dll at the path and returns the pointer to the dll.
        /// </summary>
        /// <param name="dllFilePath">The file path of the dll.</param>
        /// <returns></returns>
        public static IntPtr LoadWin32Library(string dllFilePath)
        {
            // Flags of 0 make LoadLibraryEx behave like LoadLibrary. The caller owns the returned
            // handle and must release it with FreeLibrary.
            IntPtr moduleHandle = LoadLibraryEx(dllFilePath, IntPtr.Zero, 0x0);

            //if it failed, take a look at the return value of GetLastError
            if (moduleHandle == IntPtr.Zero)
            {
                int errorCode = Marshal.GetLastWin32Error(); // performs GetLastError()
                throw new Exception(String.Format("There was an error during dll loading : {0}, error - {1}", dllFilePath, errorCode));
            }
            return moduleHandle;
        }
    }
}

using System;
using System.IO;

namespace Multitrans.Common
{
    public static class SetupUtil
    {
        /// <summary>
        /// The BridaVel folder under the all-users application data folder.
        /// </summary>
        public static string getAllUsersAppDataBridavelFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BridaVel");
        }
    }
}

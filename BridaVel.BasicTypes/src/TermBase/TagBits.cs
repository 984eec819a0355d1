using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.TermBase
{
    /// <summary>
    /// TagBits.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class TagBits
    {
        /// <summary>
        /// accepted.
        /// </summary>
        public const int Accepted = 1;

        /// <summary>
        /// temporary.
        /// </summary>
        public const int Temporary = 2;

        /// <summary>
        /// refused.
        /// </summary>
        public const int Refused = 4;

        /// <summary>
        /// misspelled.
        /// </summary>
        public const int Misspelled = 8;

        /// <summary>
        /// preffered.
        /// </summary>
        public const int Prefered = 16;

        /// <summary>
        /// Default.
        /// </summary>
        public const int Default = Prefered | Accepted | Temporary;
    }
}

using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.TermBase
{
    /// <summary>
    /// Tags.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Tags
    {
        /// <summary>
        /// Accepted.
        /// </summary>
        public const int Accepted = 0;

        /// <summary>
        /// Temporary.
        /// </summary>
        public const int Temporary = 1;

        /// <summary>
        /// Refused.
        /// </summary>
        public const int Refused = 2;

        /// <summary>
        /// Misspelled.
        /// </summary>
        public const int Misspelled = 3;

        /// <summary>
        /// Prefered.
        /// </summary>
        public const int Prefered = 4;
    }
}

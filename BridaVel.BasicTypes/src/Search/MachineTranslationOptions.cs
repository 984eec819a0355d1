/*
 * Machine translation settings that extend the base options with an always-use flag, a list of
 * add-ons and an availability flag.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class MachineTranslationOptions : BaseOptions
    {
        public MachineTranslationOptions()
            : base()
        {
            addons = null;
        }

        #region Proerties
        public bool useAlways { get; set; }
        public String[] addons { get; set; }

        public bool UseAvailable { get; set; }
        #endregion

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same addons array as the original.
        /// </summary>
        public MachineTranslationOptions Clone()
        {
            return MemberwiseClone() as MachineTranslationOptions;
        }

    }
}

/*
 * Processing modes, each marked as a data contract member so it serializes by name.
 */
using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.TranslationAgent
{
    [DataContract()]
    public enum ProcessMode
    {
        [EnumMember()]
        Interactive = 0,

        [EnumMember()]
        AutoIdentify = 1,

        [EnumMember()]
        AutoReplace = 2,
    }
}

/*
 * Identifies a translation unit by memory and document for a context lookup, naming its languages
 * as strings rather than the numeric codes that TextBaseContextRequest uses.
 */
using System.Runtime.Serialization;

namespace BridaVel.Services.MultiTrans.Contracts
{
    [DataContract]
    public class TeamServerContextRequest
    {
        [DataMember] public int MemoryId { get; set; }
        [DataMember] public int DocumentId { get; set; }
        [DataMember] public int TranslationUnitId { get; set; }
        [DataMember] public string SourceLanguage { get; set; }
        [DataMember] public string TargetLanguage { get; set; }
    }
}

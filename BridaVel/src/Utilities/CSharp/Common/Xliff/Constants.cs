/*
 * Data-contract enums for previews: commands for moving through the preview, a quality scale, and
 * whether the original or the translation is shown.
 */
using System.Runtime.Serialization;

namespace BridaVel.Utilities.CSharp.Common.Xliff{
  [DataContract]
  public enum PreviewCommand{
    [EnumMember]SearchPrevious,
    [EnumMember]SearchNext,
    [EnumMember]ToPage
  }
  
  [DataContract]
  public enum PreviewQuality{
    /// <summary>
    /// The values are 0 to 3 in the order declared, from Low up to Ultra.
    /// </summary>
    [EnumMember]Low,
    [EnumMember]Medium,
    [EnumMember]High,
    [EnumMember]Ultra
  }
  
  [DataContract]
  public enum View{
    [EnumMember]Original,
    [EnumMember]Translation
  }
    
}

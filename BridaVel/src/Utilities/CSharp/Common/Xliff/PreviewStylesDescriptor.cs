/*
 * Data contract describing one selectable preview style: its id, a description and whether it is
 * the default.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Utilities.CSharp.Common.Xliff
{
    [DataContract]
    public class PreviewStylesDescriptor
    {
        [DataMember]
        public String Id;

        [DataMember]
        public String Description;

        [DataMember]
        public Boolean isDefault;
    }
}

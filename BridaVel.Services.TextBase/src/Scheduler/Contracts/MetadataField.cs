/*
 * A name/value pair; FileTuple.MetadataXml writes each one as a field element with name and value
 * children.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
    [DataContract] public class MetadataField
    {
        #region Data Members
        [DataMember] public String name;
        [DataMember] public String value;
        #endregion
    }    
}

/*
 * Picks how a password policy is serialized, either in a custom format or as JSON. The enum is
 * marked for both data-contract and binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Utilities.CSharp.Common.Types{
  [DataContract]
  [Serializable]
  public enum PasswordPolicySerializationType{
    [EnumMember]Custom,
    [EnumMember]Json
  }
}

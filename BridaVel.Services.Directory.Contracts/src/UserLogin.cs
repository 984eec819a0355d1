/*
 * Data contract for a login record: the user, the time, the resulting LoginState, the client type
 * as text, the session Guid and optional extra information. FailedLogin has the same members plus
 * an Id.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

[DataContract]
public class UserLogin
{
    public UserLogin()
    {
    }

    [DataMember]
    public string UserId { get; set; }

    [DataMember]
    public DateTime LoginDate { get; set; }

    [DataMember]
    public LoginState LoginState { get; set; }

    [DataMember]
    public string ClientType { get; set; }

    [DataMember]
    public Guid SessionId { get; set; }

    [DataMember]
    public string? AdditionalInfo { get; set; }
}

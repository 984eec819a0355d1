/*
 * Data contract for a login record with its own Guid Id, the user, the time, the resulting
 * LoginState, the client type as text, the session and optional extra information. Apart from that
 * Id, its members match UserLogin.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

[DataContract]
public class FailedLogin
{
    public FailedLogin()
    {
    }

    [DataMember]
    public Guid Id { get; set; }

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

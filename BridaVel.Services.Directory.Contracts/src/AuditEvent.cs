/*
 * Data contract describing one audited action: its title, the user involved, a success flag and
 * free-form details.
 */
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

[DataContract]
public class AuditEvent
{
    [DataMember]
    public string? Title { get; set; }

    [DataMember]
    public string? Username { get; set; }

    [DataMember]
    public bool Succeeded { get; set; }

    [DataMember]
    public string? Details { get; set; }
}

using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

/// <summary>
/// Session context for Directory Server.
/// </summary>
[DataContract]
public class DirectorySession
{
    /// <summary>
    /// Error Code.
    /// </summary>
    [DataMember]
    public int ErrorCode { get; set; }

    /// <summary>
    /// Session Token.
    /// </summary>
    [DataMember]
    public string? Token { get; set; }

    /// <summary>
    /// Minimum Password length.
    /// </summary>
    [DataMember]
    public int MinimumPasswordLength { get; set; }

    /// <summary>
    /// Text Base Servers.
    /// </summary>
    [DataMember]
    public string? TextBaseServers { get; set; }

    /// <summary>
    /// Term Base Servers.
    /// </summary>
    [DataMember]
    public string? TermBaseServers { get; set; }

    /// <summary>
    /// LX Languages.
    /// </summary>
    [DataMember]
    public string? LXLanguages { get; set; }

    /// <summary>
    /// Custom Languages.
    /// </summary>
    [DataMember]
    public string? CustomLanguages { get; set; }

    /// <summary>
    /// TM metadata.
    /// </summary>
    [DataMember]
    public string? TmMetadata { get; set; }

    /// <summary>
    /// Is the user a administrator?.
    /// </summary>
    [DataMember]
    public bool IsAdministrator { get; set; }

    /// <summary>
    /// Can the user create Term Bases?.
    /// </summary>
    [DataMember]
    public bool CanCreateTermBases { get; set; }

    /// <summary>
    /// Team Server priviledges for the user.
    /// </summary>
    [DataMember]
    public int TeamServerPriviledges { get; set; }

    /// <summary>
    /// Is advanced security allowed?.
    /// </summary>
    [DataMember]
    public bool HasAdvancedSecurity { get; set; }

    /// <summary>
    /// Term Base default search mode.
    /// </summary>
    [DataMember]
    public int TermBaseSearchMode { get; set; }

    /// <summary>
    /// Should we use term prioritization?.
    /// </summary>
    [DataMember]
    public bool UseTermPrioritization { get; set; }

    /// <summary>
    /// Is password complexity enforced?.
    /// </summary>
    [DataMember]
    public bool EnforcePasswordComplexity { get; set; }

    /// <summary>
    /// Explicit parameterless constructor for callers; the data contract serializer does not run
    /// constructors when it reads an instance.
    /// </summary>
    public DirectorySession()
    {
    }
}

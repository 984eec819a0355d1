/*
 * Data contract for a folder of term bases with an id and a name; the constructor starts TermBases
 * as an empty list. Unlike TextBaseFolder it has no subfolders, so term bases sit one level deep.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

[DataContract(Name = "TermBaseFolder", Namespace = "BridaVel.Services.Directory.Contracts")]
public class TermBaseFolder
{
    public TermBaseFolder(int id, string name)
    {
        Id = id;
        Name = name;
        this.TermBases = new List<TermBase>();
    }

    [DataMember(Name = "Id", IsRequired = true)]
    public int Id { get; set; }

    [DataMember(Name = "Name", IsRequired = true)]
    public string Name { get; set; }

    [DataMember(Name = "TermBases", IsRequired = true)]
    public List<TermBase> TermBases { get; set; }
}

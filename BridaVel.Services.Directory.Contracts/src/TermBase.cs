/*
 * Data contract for one term base: numeric id, name and the languages it holds as strings. The
 * constructor sets all three and keeps the list reference it is given. TermBaseFolder groups these
 * in its TermBases list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts;

[DataContract(Name = "TermBase", Namespace = "BridaVel.Services.Directory.Contracts")]
public class TermBase
{
    public TermBase(int id, string name, IList<string> languages)
    {
        Id = id;
        Name = name;
        this.Languages = languages;
    }

    [DataMember(Name = "Name", IsRequired = true)]
    public string Name { get; set; }

    [DataMember(Name = "Id", IsRequired = true)]
    public int Id { get; set; }

    [DataMember(Name = "Languages", IsRequired = true)]
    public IList<string> Languages { get; set; }
}

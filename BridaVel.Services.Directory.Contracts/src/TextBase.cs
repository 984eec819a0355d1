/*
 * Data contract for one text base: name, id, online flag, language codes and MemoryType. It has no
 * constructor, so Languages stays null until set. TryGetTextBase finds these inside TextBaseFolder
 * trees by Name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts
{
    [DataContract(Name = "TextBase", Namespace = "BridaVel.Services.Directory.Contracts")]
    public class TextBase
    {
        [DataMember(Name = "Name", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "IsOnline", IsRequired = true)]
        public bool IsOnline { get; set; }

        [DataMember(Name = "Languages", IsRequired = true)]
        public List<string> Languages { get; set; }

        [DataMember]
        public MemoryType Type { get; set; }
    }
}

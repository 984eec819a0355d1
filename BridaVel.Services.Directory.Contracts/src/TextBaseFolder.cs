/*
 * Data contract for a node in a tree of text bases. Each folder holds child folders and text
 * bases, and the constructor starts both as empty lists, so a freshly built folder can be walked
 * without null checks. TextBaseFolderExtensions.TryGetTextBase walks this tree by name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.Directory.Contracts
{
    [DataContract(Name = "TextBaseFolder", Namespace = "BridaVel.Services.Directory.Contracts")]
    public class TextBaseFolder
    {
        public TextBaseFolder(int id, string name)
        {
            this.Id = id;
            this.Name = name;
            this.Folders = new List<TextBaseFolder>();
            this.TextBases = new List<TextBase>();
        }

        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "Name", IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Name = "Folders", IsRequired = true)]
        public List<TextBaseFolder> Folders { get; set; }

        [DataMember(Name = "TextBases", IsRequired = true)]
        public List<TextBase> TextBases { get; set; }
    }
}

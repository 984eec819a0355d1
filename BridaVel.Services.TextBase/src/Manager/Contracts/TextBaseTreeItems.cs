/*
 * Models a tree of text base entries for data contract transfer. Folders hold lists of items, and
 * the leaves are text bases or translation memories that carry permission flags. All entries share
 * a name, id, path and folder type through an abstract base. Find walks a folder's subtree depth
 * first and yields every item whose Path equals the given path.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.Manager.Contracts
{
    /// <summary>
    /// KnownType lets the serializer accept the two leaf types inside Items, which is declared with
    /// the abstract base type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(TextBaseTreeTextBase))]
    [KnownType(typeof(TextBaseTreeTm))]
    public class TextBaseFolder : BaseTextBaseTreeItem
    {
        [DataMember]
        public IList<BaseTextBaseTreeItem> Items { get; set; }

        public IEnumerable<BaseTextBaseTreeItem> Find(string path)
        {
            return Find(this, path);
        }

        /// <summary>
        /// Yields matches lazily, in item order. It recurses into a child only when the child's
        /// path does not match, so a folder that matches is returned but its contents are not
        /// searched. Items must be non-null on every folder visited, because foreach over null
        /// throws.
        /// </summary>
        private static IEnumerable<BaseTextBaseTreeItem> Find(TextBaseFolder node, string path)
        {
            foreach (var item in node.Items)
            {
                if (item.Path == path)
                    yield return item;
                else if (item.FolderType == TextBaseFolderType.FOLDER)
                {
                    // This cast assumes FolderType is FOLDER only on TextBaseFolder instances. Any
                    // other type marked FOLDER throws InvalidCastException here.
                    var folder = (TextBaseFolder) item;

                    foreach (var matchItem in Find(folder, path))
                        yield return matchItem;
                }
            }
        }
    }

    [DataContract]
    public abstract class BaseTextBaseTreeItem
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public TextBaseFolderType FolderType { get; set; }
    }

    [DataContract]
    public class TextBaseTreeTextBase : BaseTextBaseTreeItem
    {
        [DataMember]
        public bool CanRetrieveMatches { get; set; }

        [DataMember]
        public bool CanUpdateMetadata { get; set; }

        [DataMember]
        public bool CanUpdateAlignments { get; set; }

        [DataMember]
        public bool CanAddDocuments { get; set; }

        [DataMember]
        public bool CanRemoveDocuments { get; set; }

        [DataMember]
        public bool CanExport { get; set; }

        [DataMember]
        public bool CanDownloadDocuments { get; set; }
    }

    [DataContract]
    public class TextBaseTreeTm : BaseTextBaseTreeItem
    {
        [DataMember]
        public bool CanRetrieveTmMatches { get; set; }

        [DataMember]
        public bool CanContribute { get; set; }

        [DataMember]
        public bool CanManage { get; set; }

        [DataMember]
        public bool CanDeleteTranslationUnits { get; set; }

        [DataMember]
        public bool CanDeleteDocuments { get; set; }

        [DataMember]
        public bool CanUpdateMetadata { get; set; }

        [DataMember]
        public bool CanExport { get; set; }
    }
}

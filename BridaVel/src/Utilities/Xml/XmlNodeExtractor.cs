/*
 * Walks every element of an XML document and records each distinct element path, together with the
 * local names of all attributes seen on elements at that path. XmlNodeExtractor keys XmlNode
 * objects by the slash-joined path from the root and adds attribute names to them as it goes. It
 * then rebuilds Nodes sorted by local element name, and repeated Load calls accumulate into the
 * same set.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;


namespace BridaVel.Utilities.Xml
{
    public class XmlNode
    {
        /// <summary>
        /// Name of the node without tag marks
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Full path of the node
        /// </summary>
        public string FullName { get; private set; }

        public XmlNode(string name, string fullName)
        {
            Name = name;
            FullName = fullName;
        }


        /// <summary>
        /// Set whenever a new attribute is added, so GetAttributes knows its cached list is stale
        /// and rebuilds it; until then the same list instance is returned.
        /// </summary>
        private bool mUpdated;
        private List<string> mAttributeList;
        private readonly SortedDictionary<string, object> mAttributes = new SortedDictionary<string, object>();
        public bool AddAttribute(string attribute)
        {
            if (!mAttributes.ContainsKey(attribute))
            {
                mAttributes.Add(attribute, null);
                mUpdated = true;
                return true;
            }

            return false;
        }

        public List<string> GetAttributes()
        {
            if (mAttributeList == null || mUpdated)
            {
                mAttributeList = mAttributes.Keys.ToList();
                mUpdated = false;
            }

            return mAttributeList;
        }
    }

    /// <summary>
    /// Utility to extract all possible xml nodes and their attributes from a sample xml
    /// e.g. xxx.xlf generates "document/file/body/group/@pieceid"
    /// </summary>
    public class XmlNodeExtractor
    {
        public List<XmlNode>    Nodes           { get; private set; }

        private readonly Dictionary<string, XmlNode> mNodes = new Dictionary<string, XmlNode>();

        public XmlNodeExtractor()
        {
            Nodes = new List<XmlNode>();
        }

        /// <summary>
        /// Returns false when the file does not exist or when reading or parsing throws; DTDs are
        /// ignored rather than processed.
        /// </summary>
        public bool Load(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Ignore;

                    using (XmlReader reader = XmlReader.Create(fileName, settings))
                    {
                        Load(reader);

                        return true;
                    }
                }
            }
            catch
            {

            }

            return false;
        }

        public void Load(XmlReader reader)
        {
            // gets all descendant nodes
            XDocument.Load(reader).Descendants().ToList().ForEach(x=>
            {
                string fullName = GetFullName(x);
                string name = x.Name.LocalName;

                // only when this node is not yet read
                XmlNode node;
                // Elements with the same path, such as repeated siblings, share one XmlNode, so
                // their attribute names merge.
                if (!mNodes.TryGetValue(fullName, out node))
                {
                    node = new XmlNode(name, fullName);
                    mNodes.Add(fullName, node);
                }

                // get attributes of the node
                if (x.HasAttributes)
                {
                    foreach (var attribute in x.Attributes())
                    {
                        node.AddAttribute(attribute.Name.LocalName);
                    }
                }
            });

            // finally copy from dictionary to Nodes where items are sorted by name
            Nodes.Clear();
            // Ordering is by local name only, so different paths that end in the same name sit
            // next to each other.
            Nodes.AddRange(mNodes.Values.OrderBy(v => v.Name));
        }

        /// <summary>
        /// Builds the path root-first by recursing on Parent and uses local names only, so
        /// namespaces are dropped; an element b inside root a gives the path a/b.
        /// </summary>
        private static string GetFullName(XElement node)
        {
            if (node != null)
            {
                string path = node.Name.LocalName;
                if (node.Parent != null)
                {
                    path = GetFullName(node.Parent) + "/" + path;
                }

                return path;
            }

            return string.Empty;
        }
    }
}

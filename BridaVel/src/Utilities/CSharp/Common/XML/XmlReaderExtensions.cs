/*
 * Extension methods that examine and move an XmlReader, plus shared reader settings and a parser
 * context. GetNodeString turns the node under the reader back into markup text, using
 * XmlHelper.EscapeXml for attribute and text values. The movement helpers differ in whether they
 * test the current node before reading on, which decides whether a match at the current position
 * is found or passed over. Both settings objects keep whitespace, parse DTDs and set no
 * XmlResolver, so external resources are not fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace BridaVel.Utilities.CSharp.Common.XML
{
    public static class XmlReaderExtensions
    {
        private static XmlParserContext GetParserContext()
        {
            // Binds the "mc" prefix so fragments that use it parse without declaring it
            // themselves.
            XmlNamespaceManager manager = new XmlNamespaceManager(new NameTable());
            manager.AddNamespace("mc", "bridavel:xliffeditor2:xliff-extension");
            return new XmlParserContext(null, manager, null, XmlSpace.None);
        }

        /// <summary>
        /// Fragment conformance accepts several top-level elements or bare text; CloseInput false
        /// leaves the caller's stream open after the reader is closed.
        /// </summary>
        public static readonly XmlReaderSettings FragementSettings = new XmlReaderSettings
        {
            CloseInput = false,
            ConformanceLevel = ConformanceLevel.Fragment,
            IgnoreWhitespace = false,
            DtdProcessing = DtdProcessing.Parse,
            ValidationType = ValidationType.None,
            XmlResolver = null,
        };

        public static readonly XmlReaderSettings DocumentSettings = new XmlReaderSettings()
        {
            CloseInput = false,
            ConformanceLevel = ConformanceLevel.Document,
            IgnoreWhitespace = false,
            DtdProcessing = DtdProcessing.Parse,
            ValidationType = ValidationType.None,
            XmlResolver = null,
        };

        public static readonly XmlParserContext ParserContext = GetParserContext();

        private static readonly List<XmlNodeType> _textNodeTypes = new List<XmlNodeType> { XmlNodeType.Text, XmlNodeType.SignificantWhitespace, XmlNodeType.Whitespace };

        /// <summary>
        /// Returns an empty string for node types without a case, such as EntityReference or None.
        /// </summary>
        public static String GetNodeString(this XmlReader reader)
        {
            StringBuilder result = new StringBuilder();
            switch (reader.NodeType)
            {
                case XmlNodeType.Attribute:
                    result.Append(' ');
                    result.Append(reader.Name);
                    result.Append("=\"");
                    result.Append(XmlHelper.EscapeXml(reader.Value));
                    result.Append('"');
                    break;

                case XmlNodeType.CDATA:
                    result.Append("<![CDATA[");
                    result.Append(reader.Value);
                    result.Append("]]>");
                    break;

                case XmlNodeType.Comment:
                    result.Append("<!--");
                    result.Append(reader.Value);
                    result.Append("-->");
                    break;

                case XmlNodeType.DocumentType:
                    result.Append("<!DOCTYPE ");
                    result.Append(reader.Name);
                    result.Append(' ');
                    result.Append(reader.Value);
                    // A DOCTYPE is closed with ">", unlike processing instructions.
                    result.Append('>');
                    break;

                case XmlNodeType.Element:
                    result.Append('<');
                    result.Append(reader.Name);
                    while (reader.MoveToNextAttribute())
                    {
                        result.Append(' ');
                        result.Append(reader.Name);
                        result.Append("=\"");
                        // Values are escaped again, so an attribute read as 1&2 is written back as
                        // x="1&amp;2".
                        result.Append(XmlHelper.EscapeXml(reader.Value));
                        result.Append('"');
                    }
                    // Moving back to the element is needed so IsEmptyElement and the caller's next
                    // Read act on the element, not on its last attribute.
                    reader.MoveToElement();

                    if (reader.IsEmptyElement)
                        result.Append('/');
                    result.Append('>');
                    break;

                case XmlNodeType.EndElement:
                    result.Append("</");
                    result.Append(reader.Name);
                    result.Append('>');
                    break;

                case XmlNodeType.ProcessingInstruction:
                    result.Append("<?");
                    result.Append(reader.Name);
                    result.Append(' ');
                    result.Append(reader.Value);
                    result.Append("?>");
                    break;

                case XmlNodeType.Text:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    // CDATA, comments and processing instructions are copied raw, but text and
                    // whitespace are escaped so that a < or & in them stays well-formed.
                    result.Append(XmlHelper.EscapeXml(reader.Value));
                    break;

                // For a declaration Value holds the pseudo-attributes, giving for example <?xml
                // version="1.0"?>.
                case XmlNodeType.XmlDeclaration:
                    result.Append("<?");
                    result.Append(reader.Name);
                    result.Append(' ');
                    result.Append(reader.Value);
                    result.Append("?>");
                    break;
            }
            return result.ToString();
        }

        /// <summary>
        /// value is String.Empty when the reader is not on an element with attributes, but null
        /// when the element lacks that attribute; either way the result is false.
        /// </summary>
        public static Boolean TryGetAttribute(this XmlReader reader, String name, out String value)
        {
            Boolean result = false;
            value = String.Empty;

            if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
            {
                value = reader.GetAttribute(name);
                result = (value != null);
            }

            return result;
        }

        public static Boolean ReadCurrentOrToFollowing(this XmlReader reader, String localName, String ns)
        {
            // Needed because ReadToFollowing reads forward before testing, so a match at the
            // current node would be passed over.
            if (reader.NodeType == XmlNodeType.Element &&
                reader.LocalName == localName &&
                reader.NamespaceURI == ns) return true;

            return reader.ReadToFollowing(localName, ns);
        }

        /// <summary>
        /// Always reads once first, so the current node is left behind even when it is itself an
        /// element.
        /// </summary>
        public static Boolean MoveToNextElement(this XmlReader reader)
        {
            reader.Read();
            return MoveToCurrentOrNextElement(reader);
        }

        public static Boolean MoveToCurrentOrNextElement(this XmlReader reader)
        {
            // Returns false when the end of input is reached without an element.
            while (!reader.EOF && reader.NodeType != XmlNodeType.Element)
                reader.Read();

            return reader.NodeType == XmlNodeType.Element;
        }

        public static Boolean ContainsAttribute(this XmlReader reader, String attributeName)
        {
            String attVal;
            return TryGetAttribute(reader, attributeName, out attVal);
        }

        public static Boolean IsTextOrWhitespace(this XmlReader reader)
        {
            return _textNodeTypes.Contains(reader.NodeType);
        }

        /// <summary>
        /// Compares only the local name; namespace and prefix are ignored.
        /// </summary>
        public static Boolean IsEndElementOf(this XmlReader reader, String localName)
        {
            return reader.NodeType == XmlNodeType.EndElement && reader.LocalName == localName;
        }

        public static XmlDocument CreateXmlDocumentFromOuterXmlNode(this XmlReader reader)
        {
            XmlDocument result = new XmlDocument();
            // ReadOuterXml consumes the current element and its subtree, leaving the reader on the
            // following node.
            result.LoadXml(reader.ReadOuterXml());
            return result;
        }

    }
}

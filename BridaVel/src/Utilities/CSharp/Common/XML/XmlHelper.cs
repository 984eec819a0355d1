/*
 * Gathers static helpers for XML text and readers: entity escaping and unescaping through two
 * ReplaceEngine maps, markup rebuilt by hand for DOM subtrees and tags, XmlReader extensions that
 * pull matched elements into XElement objects, a shallow node copier for XmlWriter, and filters
 * that drop characters XML 1.0 does not allow. The reader helpers share one convention:
 * XNode.ReadFrom consumes the matched element and leaves the reader on the node after it, so
 * callers must not Read again before looking at the new position. EscapeXml feeds
 * EscapeXmlExceptTu, ToSubTreeString and XmlReaderExtensions.GetNodeString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using BridaVel.Utilities.CSharp.Common.IO;
using BridaVel.Utilities.CSharp.Common.Text;

namespace BridaVel.Utilities.CSharp.Common.XML
{
    public static class XmlHelper
    {
        /// <summary>
        /// Maps the four characters replaced on escape; the apostrophe has no entry here, though
        /// the unescape map below accepts &amp;apos;.
        /// </summary>
        private static readonly ReplaceEngine mEscapeEngine
            = ReplaceEngine.Create(new Dictionary<Char, String>
            {
                { '<', "&lt;" },
                { '>', "&gt;" },
                { '"', "&quot;" },
                { '&', "&amp;" },
            });

        /// <summary>
        /// Reverses the escape map and also turns &amp;apos; back into an apostrophe.
        /// </summary>
        private static readonly ReplaceEngine mUnescapeEngine
            = ReplaceEngine.Create(new Dictionary<String, Char>
            {
                { "&gt;", '>' },
                { "&lt;", '<' },
                { "&quot;", '"' },
                { "&apos;", '\'' },
                { "&amp;", '&' },
            }); 
        
        public static String EscapeXml(String s)
        {
            return mEscapeEngine.ReplaceIn(s);
        }

        public static String UnescapeXml(String s)
        {
            return mUnescapeEngine.ReplaceIn(s);
        }

        /// <summary>
        /// Escapes predefined entities, except those in xlf-get-unit processing instructions (new clients), to allow a 1-1 copy of non-namespaced entities (such as CDATA).
        /// </summary>
        public static String EscapeXmlExceptTu(String s)
        {
            StringBuilder res = new StringBuilder();
            Int32 lastCopied = 0;
            // Text between processing instructions is escaped, while each <?xlf-get-unit ...?>
            // instruction is copied unchanged. Example: "a<b<?xlf-get-unit x?>c" gives "a&lt;b",
            // then "<?xlf-get-unit x?>", then "c".
            Int32 tuIndex = s.IndexOf("<?xlf-get-unit");
            while (tuIndex >= 0)
            {
                res.Append(XmlHelper.EscapeXml(s.Substring(lastCopied, tuIndex - lastCopied)));
                // Moves past the closing "?>" of this instruction; the next search starts there,
                // so a second instruction is found only after the first one ends.
                lastCopied = s.IndexOf("?>", tuIndex) + 2;
                res.Append(s.Substring(tuIndex, lastCopied - tuIndex));
                tuIndex = s.IndexOf("<?xlf-get-unit", lastCopied);
            }
            // Escapes whatever follows the last instruction, or the whole string when none was
            // found.
            res.Append(XmlHelper.EscapeXml(s.Substring(lastCopied)));
            return res.ToString();
        }

        /// <summary>
        /// Rebuilds an element's markup by hand, recursing into its children; any other node type
        /// returns its OuterXml unchanged.
        /// </summary>
        public static String ToSubTreeString(XmlNode node)
        {
            StringBuilder res = new StringBuilder();
            // Attribute values are escaped with EscapeXml; an xmlns declaration is left out when
            // the parent is an element whose namespace URI equals the declared value, and this
            // applies to the node passed in as well as to its descendants. Example: for <a
            // xmlns="u"><b xmlns="u"/></a>, b is written as <b />.
            if (node.NodeType == XmlNodeType.Element)
            {
                // Write start element
                res.AppendFormat("<{0}", node.Name);
                // Write attributes
                foreach (XmlAttribute att in ((XmlElement)node).Attributes)
                    if (!att.Name.StartsWith("xmlns"))
                        res.AppendFormat(" {0}=\"{1}\"", att.Name, XmlHelper.EscapeXml(att.Value));
                    else if (node.ParentNode.NodeType != XmlNodeType.Element
                        || !((XmlElement)node.ParentNode).NamespaceURI.Equals(att.Value))
                        res.AppendFormat(" {0}=\"{1}\"", att.Name, XmlHelper.EscapeXml(att.Value));

                // A childless element becomes a self-closing tag with a space before the slash,
                // such as "<b />".
                if (((XmlElement)node).HasChildNodes)
                {
                    res.Append(">");
                    // Write child nodes (recursive)
                    foreach (XmlNode childNode in ((XmlElement)node).ChildNodes)
                        res.Append(ToSubTreeString(childNode));
                    // Write end element
                    res.AppendFormat("</{0}>", node.Name);
                }
                else
                    res.Append(" />");
            }
            else
                return node.OuterXml;

            return res.ToString();
        }

        /// <summary>
        /// Lazily yields each element whose qualified name equals matchName, case-sensitively,
        /// moving the reader forward as the sequence is enumerated. Matches nested inside a yielded
        /// element are not yielded separately, because ReadFrom consumes the whole subtree.
        /// </summary>
        public static IEnumerable<XElement> GetElements(this XmlReader reader, String matchName)
        {
            Boolean skipRead = false;
            while (skipRead || reader.Read())
            {
                skipRead = false;
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == matchName)
                        {
                            XElement e = XNode.ReadFrom(reader) as XElement;
                            // ReadFrom already leaves the reader on the node after the element, so
                            // the next loop turn must not call Read, or an adjacent sibling such
                            // as the second <x/> in <x/><x/> would be skipped.
                            skipRead = true;
                            if (e != null)
                                yield return e;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Looks only at the current node and never searches forward; returns null when the reader
        /// is not on an element or the name differs, leaving the reader where it was.
        /// </summary>
        public static XElement NextElement(this XmlReader reader, String matchName, Boolean ignoreCase = true)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                Boolean matched = ignoreCase
                    ? String.Equals(reader.Name, matchName, StringComparison.OrdinalIgnoreCase)
                    : reader.Name == matchName;
                if (!matched)
                    return null;

                // On success the reader is positioned after the element's end tag.
                XElement result = XNode.ReadFrom(reader) as XElement;
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Tries the current node first, then reads forward to the first matching element anywhere
        /// later in the input; returns null when the reader reaches the end without a match.
        /// </summary>
        public static XElement SelectSingleElement(this XmlReader reader, String matchName, Boolean ignoreCase = true)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                Boolean matched = ignoreCase
                    ? String.Equals(reader.Name, matchName, StringComparison.OrdinalIgnoreCase)
                    : reader.Name == matchName;
                if (matched)
                {
                    XElement result = XNode.ReadFrom(reader) as XElement;
                    if (result != null)
                        return result;
                }
            }

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        Boolean matched = ignoreCase
                            ? String.Equals(reader.Name, matchName, StringComparison.OrdinalIgnoreCase)
                            : reader.Name == matchName;
                        if (matched)
                        {
                            XElement result = XNode.ReadFrom(reader) as XElement;
                            if (result != null)
                                return result;
                        }
                        break;
                }
            }

            return null;
        }

        
        /// <summary>
        /// Reads past the current node before testing, then returns the first matching element as a
        /// shell holding only its name and attributes, without children or text.
        /// </summary>
        public static XElement OneElement(this XmlReader reader, String matchName, Boolean ignoreCase = true)
        {
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        Boolean matched = ignoreCase
                            ? String.Equals(reader.Name, matchName, StringComparison.OrdinalIgnoreCase)
                            : reader.Name == matchName;
                        if (matched)
                        {
                            XElement result = new XElement(GetXName(reader));

                            if (!reader.HasAttributes)
                                return result;

                            while (reader.MoveToNextAttribute())
                                result.Add(new XAttribute(GetXName(reader), reader.Value));

                            // Brings the reader back from the last attribute to the element, so
                            // the caller can go on reading its content.
                            reader.MoveToElement();
                            return result;
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Unprefixed names become plain local names with no namespace, even under a default xmlns;
        /// prefixed names keep their namespace URI.
        /// </summary>
        private static XName GetXName(XmlReader reader)
        {
            return reader.Prefix.Length == 0
                ? XName.Get(reader.Name)
                : XName.Get(reader.LocalName, reader.NamespaceURI);
        }

        /// <summary>
        /// Drops characters outside the XML 1.0 Char ranges, or writes the replacement string in
        /// their place. Read returns UTF-16 units, so a valid surrogate pair is copied as is, while
        /// a lone surrogate half is replaced.
        /// </summary>
        public static Stream FilterInvalidCharacters(Stream stream, Encoding encoding, String replace = "")
        {
            // Disposing the StreamReader at the end also closes the input stream; leaveOpen keeps
            // res open when the writer is disposed and flushed.
            Stream res = TemporaryStream.CreateWithSameCapacityAs(stream);
            using (TextWriter sw = new StreamWriter(res, encoding, 4096, leaveOpen: true))
            {
                using (TextReader sr = new StreamReader(stream, encoding))
                {
                    Int32 ch;
                    while ((ch = sr.Read()) >= 0)
                    {
                        if ((ch >= 0x20 && ch <= 0xD7FF) || ch == 9 || ch == 10 || ch == 13 || (ch >= 0xE000 && ch <= 0xFFFD) || (ch >= 0x10000 && ch <= 0x10FFFF))
                            sw.Write(Convert.ToChar(ch));
                        else if (Char.IsHighSurrogate((Char)ch) && sr.Peek() >= 0 && Char.IsLowSurrogate((Char)sr.Peek()))
                        {
                            sw.Write((Char)ch);
                            sw.Write((Char)sr.Read());
                        }
                        else
                            sw.Write(replace);
                    }
                }
            }
            // Rewinds so the caller reads the filtered text from the start.
            res.Position = 0;
            return res;
        }

        #region My own ReadXXX methods

        /// <summary>
        /// Always reads one node, then skips whitespace; returns false only at the end of input.
        /// </summary>
        public static Boolean ReadNext(this XmlReader reader)
        {
            reader.Read();
            return reader.SkipWhitespace();
        }

        /// <summary>
        /// Leaves the reader on the first non-whitespace node or at EOF; a current node that is not
        /// whitespace stays where it is.
        /// </summary>
        public static Boolean SkipWhitespace(this XmlReader reader)
        {
            while (!reader.EOF && reader.IsWhitespace())
                reader.Read();

            return !reader.EOF;
        }

        public static Boolean IsWhitespace(this XmlReader reader)
        {
            return reader.NodeType == XmlNodeType.Whitespace
                || reader.NodeType == XmlNodeType.SignificantWhitespace;
        }

        /// <summary>
        /// Skips a run of consecutive sibling elements named nodeName and stops on the first node
        /// that is not one, so whitespace between them ends the run. Returns false when nothing was
        /// skipped or when the last skip reached the end.
        /// </summary>
        public static Boolean SkipNodes(this XmlReader reader, String nodeName)
        {
            Boolean res = false;
            while (reader.NodeType == XmlNodeType.Element && reader.IsTagNameMatch(nodeName))
            {
                reader.Skip();
                res = !reader.EOF;
            }

            return res;
        }

        /// <summary>
        /// Accepts either the qualified or the local name, so "x" matches both &lt;x&gt; and
        /// &lt;p:x&gt;.
        /// </summary>
        public static Boolean IsTagNameMatch(this XmlReader reader, String nodeName)
        {
            return reader.Name == nodeName || reader.LocalName == nodeName;
        }
        #endregion

        #region My own WriteXXX methods

        /// <summary>
        /// Copies only the current node, with an element's start tag and attributes, default ones
        /// included, but not its content; the reader is not advanced. Node types without a case,
        /// such as XmlDeclaration, write nothing.
        /// </summary>
        public static void WriteShallowNode(this XmlWriter writer, XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    writer.WriteAttributes(reader, defattr: true);
                    // An empty element has no EndElement node to follow, so it is closed here; a
                    // non-empty one stays open until its EndElement is copied.
                    if (reader.IsEmptyElement)
                        writer.WriteEndElement();
                    break;

                case XmlNodeType.Text:
                    writer.WriteString(reader.Value);
                    break;

                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    writer.WriteWhitespace(reader.Value);
                    break;

                case XmlNodeType.CDATA:
                    writer.WriteCData(reader.Value);
                    break;

                case XmlNodeType.EntityReference:
                    writer.WriteEntityRef(reader.Name);
                    break;

                case XmlNodeType.ProcessingInstruction:
                    writer.WriteProcessingInstruction(reader.Name, reader.Value);
                    break;

                case XmlNodeType.DocumentType:
                    writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value);
                    break;

                case XmlNodeType.Comment:
                    writer.WriteComment(reader.Value);
                    break;

                case XmlNodeType.EndElement:
                    // WriteFullEndElement emits </name> even when no content was written for the
                    // element.
                    writer.WriteFullEndElement();
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Filters UTF-16 units, keeping valid surrogate pairs and dropping lone surrogate halves.
        /// </summary>
        public static string FilterInvalidXmlCharacters(string inputString)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < inputString.Length; i++)
            {
                char ch = inputString[i];
                if (XmlConvert.IsXmlChar(ch))
                    sb.Append(ch);
                else if (i + 1 < inputString.Length && XmlConvert.IsXmlSurrogatePair(inputString[i + 1], ch))
                {
                    sb.Append(ch).Append(inputString[i + 1]);
                    // Skips the low half that was just appended with its high half.
                    i++;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Example: CreateOpenTag("x", "p") gives "&lt;p:x&gt;", and with no prefix "&lt;x&gt;".
        /// </summary>
        public static String CreateOpenTag(String localName, String prefix = "")
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('<');
            sb.Append(CreateTagName(localName, prefix));
            sb.Append('>');
            return sb.ToString();
        }

        public static String CreateCloseTag(String localName, String prefix = "")
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("</");
            sb.Append(CreateTagName(localName, prefix));
            sb.Append('>');
            return sb.ToString();
        }

        public static String CreateTagName(String localName, String prefix = "")
        {
            StringBuilder sb = new StringBuilder();
            // A null or empty prefix yields just the local name, with no colon.
            if (!String.IsNullOrEmpty(prefix))
            {
                sb.Append(prefix);
                sb.Append(':');
            }
            sb.Append(localName);
            return sb.ToString();
        }

        public static XmlNodeList CollectNodes(XmlDocument document, XmlNamespaceManager manager, String xPath)
        {
            // The XPath is evaluated relative to the document element, with manager resolving its
            // prefixes.
            return document.DocumentElement.SelectNodes(xPath, manager);
        }

        public static String InnerXml(this XElement element)
        {
            var result = new StringBuilder();
            // The element's own tag and attributes are left out; for <a x="1">hi<b/></a> the
            // result is "hi<b />".
            element.Nodes().ToList().ForEach(node => result.Append(node.ToString()));
            return result.ToString();
        }

        public static XmlElement ToXmlElement(this XElement el)
        {
            // The returned element belongs to this new XmlDocument, so putting it into another
            // document needs ImportNode there.
            XmlDocument doc = new XmlDocument();
            doc.Load(el.CreateReader());
            return doc.DocumentElement;
        }

        public static XElement ToXElement(this XmlElement el)
        {
            // Round-trips through the OuterXml string, so the result is a separate tree with no
            // link to the DOM node.
            return XElement.Parse(el.OuterXml);
        }
    }
}

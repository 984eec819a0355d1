/*
 * Writer settings for fragments and whole documents, and helpers that copy from an XmlReader to an
 * XmlWriter one node at a time. Each copy helper advances the reader after writing, so a caller
 * can loop on TryCopyElement until it returns false. Start and end tags are written separately, so
 * every non-empty start must later be matched by copying its EndElement.
 */
using System;
using System.Text;
using System.Xml;

namespace BridaVel.Utilities.CSharp.Common.XML
{
    public static class XmlWriterExtensions
    {
        public static readonly XmlWriterSettings FragementSettings = new XmlWriterSettings
        {
            CloseOutput = false,
            ConformanceLevel = ConformanceLevel.Fragment,
            Encoding = UTF8Encoding.UTF8,
            NamespaceHandling = NamespaceHandling.OmitDuplicates,
            OmitXmlDeclaration = true,
            WriteEndDocumentOnClose = false
        };

        public static readonly XmlWriterSettings DocumentSettings = new XmlWriterSettings
        {
            CloseOutput = false,
            ConformanceLevel = ConformanceLevel.Document,
            Encoding = UTF8Encoding.UTF8,
            NamespaceHandling = NamespaceHandling.OmitDuplicates,
            OmitXmlDeclaration = false,
            WriteEndDocumentOnClose = true
        };

        public static void WritePreserveSpace(this XmlWriter writer)
        {
            // Must come right after a start tag and before any content, as XmlWriter accepts
            // attributes only there.
            writer.WriteAttributeString("xml", "space", null, "preserve");
        }

        public static Boolean TryCopyElement(this XmlWriter writer, XmlReader reader)
        {
            Boolean result = true;
            switch (reader.NodeType)
            {
                case XmlNodeType.None:
                    // Reached before the first Read; returns false only when the reader is at its
                    // end or cannot read.
                    result = !reader.EOF && reader.Read();
                    break;

                case XmlNodeType.Element:
                    writer.WriteStartElement(reader);
                    break;

                case XmlNodeType.EndElement:
                    writer.WriteEndElement(reader);
                    break;

                default:
                    // WriteNode copies the node, including a subtree where it has one, and
                    // advances the reader itself.
                    writer.WriteNode(reader, defattr: false);
                    break;
            }

            return result;
        }

        public static void WriteStartElement(this XmlWriter writer, XmlReader reader)
        {
            writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
            writer.WriteAttributes(reader, defattr: false);
            // Empty elements have no EndElement node, so they are closed here.
            if (reader.IsEmptyElement)
                writer.WriteEndElement();
            reader.Read();
        }

        public static void WriteEndElement(this XmlWriter writer, XmlReader reader)
        {
            writer.WriteEndElement();
            reader.Read();
        }
    }
}

/*
 * Exposes a node's inner XML, without its own tag, as a stream through the string ToStream
 * extension.
 */
using System.IO;
using System.Xml;
using BridaVel.Utilities.CSharp.Common.Extensions;

namespace BridaVel.Utilities.CSharp.Common.XML
{
    public static class XmlNodeExtensions
    {
        public static Stream GetStream(this XmlNode node)
        {
            return node.InnerXml.ToStream();
        }
    }
}

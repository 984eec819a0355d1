/*
 * Turns markup strings into plain text and reads paragraph markup out of XML input. getPlainText
 * wraps the fragment in a root element, keeps text nodes and the text of r elements, and returns
 * the input unchanged on any parse failure. Both EnumerateParagraphs overloads lazily yield the
 * inner XML of each p element; the path overload opens the file and hands it to the stream
 * overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BridaVel.Utilities.CSharp.Common.SearchML
{
    public class SMLUtils
    {
        public static string getPlainText(string sml)
        {
            if (!string.IsNullOrEmpty(sml))
            {
                // The wrapper gives fragments that have bare text or several top-level elements
                // the single root element that XmlReader requires.
                var smlDoc = string.Format("<smldoc>{0}</smldoc>", sml);
                StringBuilder result = new StringBuilder();
                using (StringReader input = new StringReader(smlDoc))
                {
                    using (XmlReader reader = XmlReader.Create(input))
                    {
                        try
                        {
                            bool read = reader.Read();
                            while (read)
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Text:
                                        // ReadString advances the reader itself, so read stays
                                        // true and no extra Read is needed. For
                                        // "a<b>x</b><r>y</r>" the result is "axy".
                                        result.Append(reader.ReadString());
                                        break;
                                    case XmlNodeType.Element:
                                        if (reader.Name.Equals("r", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            // This also moves past the end tag. If the r element
                                            // holds child elements it throws, and the catch
                                            // returns the original text.
                                            var text = reader.ReadElementContentAsString();
                                            result.Append(text);
                                        }
                                        else
                                        {
                                            read = reader.Read();
                                        }
                                        break;
                                    default:
                                        read = reader.Read();
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Malformed markup returns the input unchanged instead of partial
                            // text.
                            return sml;
                        }
                    }
                }

                return result.ToString();
            }

            return sml;
        }

        public static IEnumerable<string> EnumerateParagraphs(Stream input)
        {
            var stream=input;
            var readerSettings=new XmlReaderSettings
                                   {DtdProcessing = DtdProcessing.Ignore};
            using (var reader = XmlReader.Create(stream, readerSettings))
            {
                while (!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element &&
                        "p".Equals(reader.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        // Returns the element's inner markup and moves past its end tag, so any p
                        // elements nested inside come back as part of this string and not
                        // separately.
                        string innerText = reader.ReadInnerXml();
                       
                        if (!string.IsNullOrEmpty(innerText))
                        {
                            yield return innerText;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }


        }

        public static IEnumerable<string> EnumerateParagraphs(string filePath)
        {
            if (File.Exists(filePath))
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing. The stream stays open until enumeration ends or the enumerator is
                // disposed, and a missing file yields nothing.
                using (var input = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    foreach (var paragraph in EnumerateParagraphs(input))
                    {
                        yield return paragraph;
                    }
                }
            }
        }
    }
}

/*
 * Writes UDF definitions out as one XML string, with each definition's ToXElement output added
 * under a single UdfDefs root in input order.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BridaVel.BasicTypes.Metadata
{
    static public class Writer
    {
        static public string Write(IEnumerable<UDFDefinition> definitions)
        {
            var document = new XDocument();
            var container = new XElement("UdfDefs");
            document.Add(container);

            foreach (var udfDef in definitions)
                container.Add(udfDef.ToXElement());

            // XDocument.ToString leaves out the XML declaration.
            return document.ToString();
            
        }
    }
}

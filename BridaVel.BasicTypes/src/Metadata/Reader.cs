/*
 * Parses a definitions XML string into UDFDefinition objects, one per UdfDef element at any depth,
 * and ReadAndMap keys them by ID. Read is an iterator, so parsing and any XML error happen on
 * first enumeration, not on the call.
 */
using System.Xml.Linq;
using System.Collections.Generic;


namespace BridaVel.BasicTypes.Metadata
{
  public static class Reader
  {
    public static IEnumerable<UDFDefinition> Read(string definitionsXml)
    {
      XDocument doc = XDocument.Parse(definitionsXml);
      foreach (XElement element in doc.Descendants("UdfDef"))
        yield return UDFDefinition.Parse(element);
    }

    public static Dictionary<int, UDFDefinition> ReadAndMap(string definitionsXml)
    {
      Dictionary<int, UDFDefinition> definitions = new Dictionary<int, UDFDefinition>();
      foreach (UDFDefinition definition in Read(definitionsXml))
      {
        // A repeated ID keeps the first definition instead of throwing.
        if (!definitions.ContainsKey(definition.ID))
          definitions.Add(definition.ID, definition);
      }
      return definitions;
    }
  }
}

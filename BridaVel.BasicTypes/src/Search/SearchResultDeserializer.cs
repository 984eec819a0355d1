using System.IO;
using System.Runtime.InteropServices;


namespace BridaVel.BasicTypes.Search
{
  [ClassInterface(ClassInterfaceType.None)]
  internal class SearchResultDeserializer
  {
    /// <summary>
    /// Reads the one-byte source tag, builds the matching result type and lets it read its own
    /// fields.
    /// </summary>
    public static SearchResult deserialize(BinaryReader reader)
    {
      SearchResult type = null;
      switch (reader.ReadByte())
      {
        case SearchResultSource.TermBase: type = new TermBaseResult(); break;
        case SearchResultSource.TextBase: type = new TextBaseResult(); break;
        case SearchResultSource.APM: type = new APMResult(); break;
        case SearchResultSource.MT: type = new MTResult(); break;
        // None and unknown tags return null without reading further, so the stream is left right
        // after the tag byte.
        default: return null;
      }
      type.deserialize(reader);
      return type;
    }
  }
}

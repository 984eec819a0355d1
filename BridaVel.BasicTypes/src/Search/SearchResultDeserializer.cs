/*
 * Reads one search result from a binary stream: a leading source-type byte picks the concrete
 * class, which then reads its own fields. An unrecognized byte, including None, returns null after
 * consuming only that byte.
 */
using System.IO;
using System.Runtime.InteropServices;


namespace BridaVel.BasicTypes.Search
{
  [ClassInterface(ClassInterfaceType.None)]
  internal class SearchResultDeserializer
  {
    public static SearchResult deserialize(BinaryReader reader)
    {
      SearchResult result = null;
      switch (reader.ReadByte())
      {
        case SearchResultSource.TermBase: result = new TermBaseResult(); break;
        case SearchResultSource.TextBase: result = new TextBaseResult(); break;
        case SearchResultSource.APM: result = new APMResult(); break;
        case SearchResultSource.MT: result = new MTResult(); break;
        default: return null;
      }
      result.deserialize(reader);
      return result;
    }
  }
}

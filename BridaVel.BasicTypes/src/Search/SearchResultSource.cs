/*
 * Byte codes tag each serialized result with its source type, and IsExactMatch counts a result as
 * exact when it has no fuzzy actions.
 */
using System.Runtime.InteropServices;


namespace BridaVel.BasicTypes.Search
{
  [ClassInterface(ClassInterfaceType.None)]
  public class SearchResultSource
  {
    public const byte None = 0;
    public const byte TermBase = 1;
    public const byte TextBase = 2;
    public const byte APM = 3;
    public const byte MT = 4;
  }

  public static class SearchResultExtensions
  {
    public static bool IsExactMatch(this SearchResult result)
    {
      // Null and empty lists both count as exact.
      return result.fuzzyActions == null || result.fuzzyActions.Count == 0;
    }
  }
}

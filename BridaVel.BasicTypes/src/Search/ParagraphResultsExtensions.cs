/*
 * Adds a check for whether any result in any sentence of a paragraph reports an exact match.
 */
using System.Linq;

namespace BridaVel.BasicTypes.Search
{
	public static class ParagraphResultsExtensions
	{
        public static bool ContainsExactMatches(this ParagraphResults results)
        {
            return results.enumerateResults().Any(result => result.IsExactMatch());
        }
    }
}

/*
 * Runs a search for one paragraph from its search context.
 */
using BridaVel.BasicTypes.Search;

namespace BridaVel.BasicTypes.Translation
{
    public interface IParagraphTranslator
    {
        ParagraphResults search(SearchContext context);
    }
}

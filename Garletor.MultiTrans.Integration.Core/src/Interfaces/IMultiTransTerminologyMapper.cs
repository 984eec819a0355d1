/*
 * Maps termbase entries to BridaVel search results, either with markup or plain, and uses the
 * project termbase settings passed in for both. It also turns paragraph search results into
 * termbase entries, given the source and target text.
 */
using System.Collections.Generic;

using BridaVel.BasicTypes.Search;

using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.Terminology.TerminologyProvider.Core;
using BridaVel.Services.TextBase.Search.Contracts;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IMultiTransTerminologyMapper
    {

        List<ISearchMarkupResult> MapToSearchMarkupResults(List<ITermbaseEntry> termbaseEntries,
            List<ProjectTermbase> projectTermbases);

        List<ISearchResult> MapToSearchResults(List<ITermbaseEntry> termbaseEntries,
            List<ProjectTermbase> projectTermbases);

        List<ITermbaseEntry> MapToCurrentSegmentTermbaseEntries(ParagraphResults results, string source, string target);
    }
}

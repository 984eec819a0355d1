/*
 * Runs terminology lookups over a session connection and exposes a terminology mapper. It fetches
 * server termbases by project ids, loads a termbase's full content for a source language code, and
 * searches text, returning either paragraph results or termbase entries. It also lists definition
 * languages for project termbases. SetLanguages takes a source and a target culture and returns a
 * bool.
 */
using System.Collections.Generic;
using System.Globalization;
using BridaVel.BasicTypes.Search;
using MultiTrans.SearchAPI.TermBases;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ITerminologyService
    {
        ISessionConnection Connection { get; }
        IMultiTransTerminologyMapper TerminologyMapper { get; }

        List<IServerTermbase> GetTermbases(int[] projectTermbaseIds);

        List<IServerTermGroup> GetFullTermbaseContent(IMultiTransTermbase termbase, string sourceLanguageCode);

        ParagraphResults SearchInTermBases(string text);
        IEnumerable<IDefinitionLanguage> GetDefinitionLanguages(List<ProjectTermbase> projectTermbases);
        List<ITermbaseEntry> SearchTerminologyMarkupResults(string text);

        List<ITermbaseEntry> SearchTerminologies(string text);

        bool SetLanguages(CultureInfo source, CultureInfo target);

    }
}

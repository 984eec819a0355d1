/*
 * Works with the server session held by Connection.ClientSession to list a project's termbases,
 * load their full content and search terms. Full loading fetches source-language terms page by
 * page and builds one group per source term. It then fetches each other language and merges those
 * terms into the groups by group id. Searches set session options, query the server and hand the
 * raw results to TerminologyMapper, which turns them into termbase entries. SetLanguages must
 * succeed in storing the source and target cultures before searches run, because the search paths
 * read those fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using BridaVel.BasicTypes.Search;
using BridaVel.Languages;
using MultiTrans.SearchAPI;
using MultiTrans.SearchAPI.TermBases;
using Newtonsoft.Json;
using NLog;
using Garletor.MultiTrans.Integration.Core.Events;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings.Exceptions;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology {
    public class TerminologyService : ITerminologyService {
        public TerminologyService(ISessionConnection connection, IMultiTransTerminologyMapper terminologyMapper) {
            Connection        = connection;
            TerminologyMapper = terminologyMapper;
        }

        public ISessionConnection            Connection        { get; }
        public IMultiTransTerminologyMapper  TerminologyMapper { get; }
        /// <summary>
        /// Set only by SetLanguages and null before that call.
        /// </summary>
        private CultureInfo                  _sourceLanguage;
        private CultureInfo                  _targetLanguage;

        public List<IServerTermbase> GetTermbases(int[] projectTermbaseIds) {
            var ret = new List<IServerTermbase>();
            var tbs = Connection.ClientSession.GetTermBases();
            // This check sits outside the try, so an empty server list reaches the caller as an
            // exception instead of the message box.
            if (!tbs.Any())
                throw new ActionNotSupportedException();

            try {
                // Keeps only server termbases whose ids the project lists. For example, project
                // ids [3, 7] with server termbases 3 and 5 keep only 3.
                var validTermbases = tbs.Where(tb => projectTermbaseIds.Contains(tb.Id) ).ToList();
                foreach (var tb in validTermbases)
                {
                    try
                    {
                        var languages = Connection.ClientSession.GetTermBaseLanguages(tb);
                        ret.Add(new ServerTermbase(tb, languages));
                    }
                    catch (LanguageMappingNotFoundException e)
                    {
                        // A termbase whose languages cannot be mapped is skipped, and the others
                        // still load.
                        LogManager.GetCurrentClassLogger().Error($"Ignoring termbase '{tb.Name}' - received LanguageMappingNotFoundException when retrieving languages:\n{e.Message}");
                    }
                }
            } catch (ActionNotSupportedException) {
                // Lack of access is reported to the user, and the termbases gathered so far are
                // still returned.
                var msg = string.Format(StringResources.NoAccessToTermbases,
                              Connection.Credentials.UserName, Connection.Uri.Host,
                              Environment.NewLine);
                LogManager.GetCurrentClassLogger().Info(msg);
                MessageBox.Show(msg, "MultiTrans Terminology Provider");
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the project termbase has no server counterpart. Content is fetched
        /// only while IsFullyLoaded is false and is stored in termbase.Terms. That stored value can
        /// be null when the source language is not found.
        /// </summary>
        public List<IServerTermGroup> GetFullTermbaseContent(IMultiTransTermbase termbase, string sourceLanguageCode) {
            if (termbase.ServerTermbase == null) {
                LogManager.GetCurrentClassLogger().Info($" > TerminologyService cancels termbase retrieval: there is no mapping for server termbase '{termbase.ProjectTermbase.Name}'.");
                return null;
            }
            
            if(!termbase.IsFullyLoaded)
                termbase.Terms = GetFullTermbaseContent(termbase.ServerTermbase, sourceLanguageCode);
            
            return termbase.Terms;
        }

        public ParagraphResults SearchInTermBases(string text) {
            var result = default(ParagraphResults);
            if(string.IsNullOrEmpty(text))
                return null;
            
            // Set on the shared session before each search. A minimum subsegment length of 1 lets
            // short parts of the text match, and the full tag mask matches terms with any status.
            Connection.ClientSession.TermBaseSubsegmentMinLength = 1;
            Connection.ClientSession.Options.termBase.searchTags = Common.AllTags;
            try {
                // Any server error is swallowed, so the caller gets null in the same way as for
                // empty text.
                result = Connection.ClientSession.SearchTermBases(text);
            } catch {
            }
            return result;
        }
        
        /// <summary>
        /// Keeps entries whose first language is the source culture, that have any language equal
        /// to the target culture, and whose Name contains the text ignoring case. For example, the
        /// text "cat" matches the Name "Concatenate".
        /// </summary>
        public List<ITermbaseEntry> SearchTerminologies(string text) {
            return SearchTerms(text)
                .Where(term =>
                    // only perform searching when the source language is equal to the GARLETOR source language and destination language
                    term.Languages.First().Locale.IetfLanguageTag == _sourceLanguage.IetfLanguageTag && term.Languages.Any(lang => lang.Locale.IetfLanguageTag == _targetLanguage.IetfLanguageTag) &&
                    term.Name.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0
                ).ToList();
        }
        /// <summary>
        /// Same search without the language and text filter.
        /// </summary>
        public List<ITermbaseEntry> SearchTerminologyMarkupResults(string text) => SearchTerms(text);

        /// <summary>
        /// Gives one bidirectional, non-target-only definition language per language code, with the
        /// culture's display name. An unknown code makes GetCultureInfo throw
        /// CultureNotFoundException.
        /// </summary>
        public IEnumerable<IDefinitionLanguage> GetDefinitionLanguagesForTermbase(ProjectTermbase projectTermbase) {
            var def = new List<IDefinitionLanguage>();
            foreach (var lang in projectTermbase.Languages) {
                def.Add(new DefinitionLanguage {
                    IsBidirectional = true,
                    Locale = CultureInfo.GetCultureInfo(lang),
                    Name = CultureInfo.GetCultureInfo(lang).DisplayName,
                    TargetOnly = false
                });
            }

            return def;
        }

        /// <summary>
        /// Merges languages across termbases and skips null entries. A language is added only if
        /// its IETF tag is not already present, so the first one seen wins. For example, [en-GB,
        /// de-DE] and [de-DE, fr-FR] give en-GB, de-DE, fr-FR.
        /// </summary>
        public IEnumerable<IDefinitionLanguage> GetDefinitionLanguages(List<ProjectTermbase> projectTermbases) {
            var def = new List<IDefinitionLanguage>();
            foreach (var ptb in projectTermbases) {
                if(ptb == null)
                    continue;
                foreach (var definitionLanguage in GetDefinitionLanguagesForTermbase(ptb)) {
                    if(def.FirstOrDefault(a => a.Locale.IetfLanguageTag == definitionLanguage.Locale.IetfLanguageTag) == null)
                        def.Add(definitionLanguage);
                }
            }
            return def;
        }

        public bool SetLanguages(CultureInfo source, CultureInfo target) {
            if(source == null || target == null || Connection.ClientSession == null)
                return false;

            // The fields are stored before the server call, so they keep the new cultures even
            // when the mapping fails and false is returned.
            _sourceLanguage = source;
            _targetLanguage = target;
            try {
                // The server receives lower-case culture names, for example "en-GB" becomes
                // "en-gb".
                var sl = _sourceLanguage.Name.ToLower();
                var tl = _targetLanguage.Name.ToLower();
                Connection.ClientSession.SetLanguages(sl, tl);
                return true;
            } catch (LanguageMappingNotFoundException exc) {
                LogManager.GetCurrentClassLogger().Info($"Languages {source} and/or {target} cannot be mapped" + exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns null when no language Code equals sourceLanguageCode exactly with ==, which
        /// compares ordinally and case-sensitively. Otherwise it returns serverTermbase.Terms after
        /// the source pass and one pass per other language.
        /// </summary>
        private List<IServerTermGroup> GetFullTermbaseContent(IServerTermbase serverTermbase, string sourceLanguageCode) {
            if (serverTermbase == null) {
                LogManager.GetCurrentClassLogger().Info(" > ClientSession skipped loading termbase content - received an empty termbase.");
                return null;
            }
            // first get all source terms
            var sourceLanguage = serverTermbase.Languages.FirstOrDefault(l => l.Code == sourceLanguageCode) as ServerLanguage;
            if (sourceLanguage == null) {
                LogManager.GetCurrentClassLogger().Info($" > ClientSession skipped loading termbase content - source language with code \'{sourceLanguageCode}\' does not exist in server language, the termbase would be unusable.");
                return null;
            }
            var sourceTerms = GetAllTerms(Connection.ClientSession, sourceLanguage);

            // Creates the groups that AddTerms needs before any target terms are merged.
            serverTermbase.InitializeTerms(sourceTerms, sourceLanguage);
            LogManager.GetCurrentClassLogger().Info($"  >> Retrieved {sourceTerms.Count} targetTerm(s) for source language {sourceLanguage.Code} ");

            // select all target terms for this termbase
            foreach (var language in serverTermbase.Languages) {
                if(language.Code == sourceLanguageCode) continue;
                // If the cast fails, lang is null and GetAllTerms logs and returns an empty list,
                // so no terms are added for that language.
                var lang = language as ServerLanguage;
                var targetTerms = GetAllTerms(Connection.ClientSession, lang);
                LogManager.GetCurrentClassLogger().Info($"  >> Retrieved {targetTerms.Count} targetTerm(s) for {language.Code} ");
                serverTermbase.AddTerms(targetTerms, language);
            }

            return serverTermbase.Terms;
        }

        /// <summary>
        /// The first request passes a null page, and each later request passes the previous page so
        /// the session can continue from it, until a page reports IsLastPage. With 120 terms and
        /// full pages of 50, three calls return 50, 50 and 20 terms.
        /// </summary>
        private List<Term> GetAllTerms(ClientSession session, ServerLanguage language, int pageSize = 50) {
            var terms = new List<Term>();
            if (language == null) {
                LogManager.GetCurrentClassLogger().Info("Cannot retrieve Terms without a specified language!");
                return terms;
            }
            TermPage page  = null;
                do {
                    page = session.GetTermPage(language.TermbaseLanguage, page, pageSize);
                    terms.AddRange(page.Terms);
                } while (!page.IsLastPage) ;
            
            return terms;
        }

        private List<ITermbaseEntry> SearchTerms(string searchText) {
            var terms = new List<ITermbaseEntry>();
            // Without a login the result is an empty list and no server call is made.
            if(!Connection.IsLoggedIn)
                return terms;
            var results = SearchInTermBases(searchText);
            // The search result can be null, and it is passed to the mapper as it is, together
            // with the stored source and target culture names.
            terms.AddRange(TerminologyMapper.MapToCurrentSegmentTermbaseEntries(results, _sourceLanguage.Name, _targetLanguage.Name));
            return terms;
        }
    }
}

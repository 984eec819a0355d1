/*
 * Holds one logged-in connection to a server. Connect builds the session, logs in through the
 * directory service and hands back a ClientSessionResult. A successful login stores a session
 * token, both on the shared SearchOptions and on the session, and later service calls pass that
 * token along. Search settings such as languages, TM and termbase ids, fuzzy factor and subsegment
 * length build up in the single _options object, which SearchTMs and SearchTermBases send to the
 * server. The two search clients are built once in the constructor and reused, while directory, TM
 * and termbase lookups open a new client for each call and dispose it afterwards.
 */
using BridaVel.BasicTypes.Search;
using BridaVel.Services.Directory.Contracts;
using BridaVel.Services.TextBase.Search.Contracts;
using BridaVel.Utilities.CSharp;
using BridaVel.Utilities.CSharp.Common.SecurityServices;
using MultiTrans.SearchAPI.Helpers;
using MultiTrans.SearchAPI.Languages;
using MultiTrans.SearchAPI.SearchResources;
using TermBase = MultiTrans.SearchAPI.SearchResources.TermBase;
using TextBase = MultiTrans.SearchAPI.SearchResources.TextBase;
using MultiTrans.SearchAPI.TermBases;
using MultiTrans.SearchAPI.TMs;
using MultiTrans.SearchAPI.WCF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MultiTrans.SearchAPI {
    public class ClientSession : IDisposable {
        private readonly string _serverAddress;
        private readonly ConnectionType _connectionType;
        private readonly SearchOptions _options;
        private string _userName;
        /// <summary>
        /// Set by Login. Ping, Logoff, GetTMs and the Token property read its Token, so they depend
        /// on a login having run.
        /// </summary>
        private DirectorySession _directorySession;

        /// <summary>
        /// Built once in the constructor and reused by every SearchTMs and SearchTermBases call.
        /// Dispose releases it.
        /// </summary>
        private MultiTransSearchClient _multiTransSearchService;
        private TextBaseSearchClient _textBaseSearchService;

        /// <summary>
        /// Provider name sent to the directory service to pick which language mapping table to
        /// load.
        /// </summary>
        private const string TradosProvider = "Trados";
        private const string ServicePath = "BridaVelServices";

        /// <summary>
        /// Private, so instances only come from Connect. The service clients and default options
        /// are ready before Login runs.
        /// </summary>
        private ClientSession(string serverAddress, ConnectionType connectionType) {
            _serverAddress = serverAddress;
            _connectionType = connectionType;
            _multiTransSearchService = GetMultiTransSearchClient();
            _textBaseSearchService = GetTextBaseSearchClient();
            _options = new SearchOptions();
            InitOptions();
        }

        /// <summary>
        /// The server is first asked for the stored hash length so the password is hashed to that
        /// length before it is sent. The returned token is copied into the search options. The
        /// language mapping is loaded only when the error code is 0. The code is returned as-is,
        /// and 0 means success.
        /// </summary>
        private int Login(string userName, string password) {
            using (DirectorySessionClient proxy = GetDirectorySessionServiceProxy()) {
                _userName = userName;
                IStringHasher stringHasher = new LoginPasswordHasher(proxy.GetStoredHashedPasswordLength(userName));
                _directorySession = proxy.Login(userName, stringHasher.HashString(password));
                _options.securityToken = _directorySession?.Token;

                // On failure LanguageMapper stays null, and the callers that use it fall back to
                // unmapped codes or null names.
                if (_directorySession.ErrorCode == 0) {
                    Dictionary<string, string> mappings = proxy.GetLanguageMappings(TradosProvider);
                    LanguageMapper = new LanguageIsoMapper(mappings);
                }

                return _directorySession.ErrorCode;
            }
        }

        /// <summary>
        /// Uses HTTPS or HTTP depending on useHttps. On a non-zero login code the session is not
        /// returned, only the code.
        /// </summary>
        public static ClientSessionResult Connect(string serverAddress, bool useHttps, string userName, string password) {
            ClientSession clientSession = new ClientSession(serverAddress, useHttps ? ConnectionType.HTTPS : ConnectionType.HTTP);
            int errorCode = clientSession.Login(userName, password);
            if (errorCode != 0) {
                return ClientSessionResult.Fail(errorCode);
            }
            return ClientSessionResult.Succeed(clientSession);
        }

        /// <summary>
        /// TCP overload: the address gets a per-service port appended and no service path, as
        /// GetServerUri and GetServicePath decide.
        /// </summary>
        public static ClientSessionResult Connect(string serverAddress, string userName, string password) {
            ClientSession clientSession = new ClientSession(serverAddress, ConnectionType.TCP);
            int errorCode = clientSession.Login(userName, password);
            if (errorCode != 0) {
                return ClientSessionResult.Fail(errorCode);
            }
            return ClientSessionResult.Succeed(clientSession);
        }

        public ILanguageIsoMapper LanguageMapper { get; set; }

        public SearchOptions Options
        {
            get { return _options; }
        }

        /// <summary>
        /// Returns false if the server reports the session expired. Otherwise it also pops the
        /// pending session messages and returns true.
        /// </summary>
        public bool Ping() {
            using (DirectorySessionClient directoryClient = GetDirectorySessionServiceProxy()) {
                return directoryClient.Ping(_directorySession.Token);
            }
        }

        public void Logoff() {
            using (DirectorySessionClient directoryClient = GetDirectorySessionServiceProxy()) {
                directoryClient.Logoff(_directorySession.Token);
            }
        }

        /// <summary>
        /// Each name is converted to an ISO 3-letter code. If the mapper is null or returns null,
        /// the input is used unchanged, so "eng" passes straight through before login mapping
        /// exists.
        /// </summary>
        public void SetLanguages(string sourceLanguage, string targetLanguage) {
            string isoSource = LanguageMapper?.ConvertToIso3LetterCode(sourceLanguage) ?? sourceLanguage;
            string isoTarget = LanguageMapper?.ConvertToIso3LetterCode(targetLanguage) ?? targetLanguage;
            _options.setLanguages(isoSource, isoTarget);
        }

        /// <summary>
        /// TMs are split by runtime type: TextBase ids go to textBase and Memory ids to teamServer.
        /// Any other TM type is left out. Both lists are replaced, not merged.
        /// </summary>
        public void SetTMs(IEnumerable<TM> tms) {
            _options.textBase.ids = tms.Where(tm => tm is TextBase).Select(tm => tm.Id).ToArray();
            _options.teamServer.ids = tms.Where(tm => tm is Memory).Select(tm => tm.Id).ToArray();
        }

        /// <summary>
        /// Replaces the termbase id list with the ids of the given termbases.
        /// </summary>
        public void SetTermbases(IEnumerable<TermBase> termbases) {
            _options.termBase.ids = termbases.Select(t => t.Id).ToArray();
        }

        public List<TermBase> GetTermBases() {
            return EnumerateServerTermBases().ToList();
        }

        public TermBaseLanguages GetTermBaseLanguages(TermBase termbase) {
            return new TermBaseLanguages(termbase.Id, EnumerateTermBaseLanguages(termbase.Id));
        }

        public int GetTermCount(TermBaseLanguage termBaseLanguage) {
            using (MultiTransSearchClient searchClient = GetMultiTransSearchClient()) {
                return searchClient.GetTermCount(Token, termBaseLanguage.TermBaseId, termBaseLanguage.LanguageId);
            }
        }

        /// <summary>
        /// Pages are chained by text. The next page starts from the Text of the previous page's
        /// last term, and a null previous requests the first page with a null start term. Every
        /// term on the page is given the same language argument.
        /// </summary>
        public TermPage GetTermPage(TermBaseLanguage language, TermPage previous, int pageSize) {
            if (previous?.IsLastPage == true) {
                throw new Exception("There are no more pages after this one.");
            }
            Term previousTerm = previous?.Terms.LastOrDefault();

            using (MultiTransSearchClient searchClient = GetMultiTransSearchClient()) {
                var rawTermPage = searchClient.GetTermPage(Token, language.TermBaseId, language.LanguageId, previousTerm?.Text, pageSize);
                return new TermPage(ConvertTerms(rawTermPage.Terms, id => language), rawTermPage.IsLastPage);
            }
        }

        /// <summary>
        /// Each raw term's language id is resolved through languages.GetById, which is why both
        /// must come from the same termbase.
        /// </summary>
        public TermGroup GetTermGroup(Term term, TermBaseLanguages languages) {
            if (term.Language.TermBaseId != languages.TermBaseId) {
                throw new Exception("TermBase term and languages are not from the same TermBase.");
            }

            using (MultiTransSearchClient searchClient = GetMultiTransSearchClient()) {
                return ConvertTermGroup(searchClient.GetTermGroup(Token, term.Language.TermBaseId, term.TermGroupId), languages.GetById);
            }
        }

        /// <summary>
        /// Minimum subsegment length used for termbase searches.
        /// </summary>
        public int TermBaseSubsegmentMinLength
        {
            get { return _options.termBase.minSubsegmentLength; }
            set { _options.termBase.minSubsegmentLength = value; }
        }

        /// <summary>
        /// The setter writes the same factor to both textBase and teamServer options. The getter
        /// reads only the textBase value.
        /// </summary>
        public float FuzzyFactor
        {
            get { return _options.textBase.fuzzyFactor; }
            set { _options.textBase.fuzzyFactor = _options.teamServer.fuzzyFactor = value; }
        }

        /// <summary>
        /// The TM tree comes back as XML for the user and token, with a null Windows user id, and
        /// TMTreeParser turns it into TM objects.
        /// </summary>
        public List<TM> GetTMs() {
            using (TMServiceClient proxy = GetTMServiceClient()) {
                return ParseTMTree(proxy.getTMTree(_userName, _directorySession.Token, null));
            }
        }

        /// <summary>
        /// The display name is the mapper's conversion of the ISO code, and it is null when no
        /// mapper is set.
        /// </summary>
        public List<TMLanguage> GetTMLanguages(TM tm) {
            using (TMServiceClient proxy = GetTMServiceClient()) {
                return proxy.GetTMLanguages(tm.Id).Select(lang => new TMLanguage(tm.Id, lang.LangCode, LanguageMapper?.ConvertFromIso3LetterCode(lang.LangIsoCode))).ToList();
            }
        }

        /// <summary>
        /// Clears the termBase flag in the shared options, and the flag stays off until
        /// SearchTermBases sets it again. bindResults runs on the server reply before it is
        /// returned.
        /// </summary>
        public ParagraphResults SearchTMs(string text) {
            _options.termBase.enabled = false;
            ParagraphResults results = _multiTransSearchService.Search(_options, text);
            results.bindResults();
            return results;
        }

        /// <summary>
        /// Only the textBase ids and the language pair from the options are used, so Memory
        /// (teamServer) TMs are not searched here. The result is null when the server finds
        /// nothing.
        /// </summary>
        public IList<TermHit> ConcordanceSearchTMs(string text, int maxResults) {
            SearchParameters parms = new SearchParameters();
            parms.TextBaseIds = _options.textBase.ids.ToList();
            parms.SourceLanguageIso = _options.sourceLang;
            parms.TargetLanguageIso = Options.targetLang;
            parms.SearchConsecutiveWords = true;
            parms.MatchAllWords = true;
            parms.SearchFromLastDocument = false;
            parms.StemmingOptions = 0;
            parms.MinWordCount = 1;
            parms.MinNonExcludedWords = 0;
            parms.UseExcludeList = false;
            parms.ReturnUnalignedConcordances = false;
            parms.MaxSearchMatches = maxResults;

            return _textBaseSearchService.SearchTerm(parms, text);
        }

        public ParagraphResults SearchTermBases(string text) {
            // Turns the termBase flag back on in the shared options before the terminology search.
            _options.termBase.enabled = true;
            ParagraphResults results = _multiTransSearchService.SearchTerminology(_options, text);
            results.bindResults();
            return results;
        }

        private TermGroup ConvertTermGroup(BridaVel.Services.MultiTrans.Contracts.TermGroup rawTermGroup, Func<int, TermBaseLanguage> mapLanguage) {
            return new TermGroup(rawTermGroup.TermBaseId, rawTermGroup.TermGroupId, ConvertTerms(rawTermGroup.Terms, mapLanguage));
        }

        /// <summary>
        /// Reads the token from the session created by Login.
        /// </summary>
        private string Token => _directorySession.Token;

        private DirectorySessionClient GetDirectorySessionServiceProxy() {
            // Under TCP the directory service is reached on port 5557, while the search, text base
            // and TM clients use 5558.
            return new DirectorySessionClient(_connectionType, GetServerUri(_serverAddress, _connectionType, 5557), GetServicePath(ServicePath, _connectionType));
        }

        private MultiTransSearchClient GetMultiTransSearchClient() {
            return new MultiTransSearchClient(_connectionType, GetServerUri(_serverAddress, _connectionType, 5558), GetServicePath(ServicePath, _connectionType));
        }

        private TextBaseSearchClient GetTextBaseSearchClient() {
            return new TextBaseSearchClient(_connectionType, GetServerUri(_serverAddress, _connectionType, 5558),
                GetServicePath(ServicePath, _connectionType));
        }

        private TMServiceClient GetTMServiceClient() {
            return new TMServiceClient(_connectionType, GetServerUri(_serverAddress, _connectionType, 5558), GetServicePath(ServicePath, _connectionType));
        }

        /// <summary>
        /// With TCP, "host" becomes "host:5558". With HTTP or HTTPS the address is returned
        /// unchanged and tcpPort is ignored.
        /// </summary>
        private string GetServerUri(string address, ConnectionType connectionType, int tcpPort) {
            if (connectionType != ConnectionType.TCP) {
                return address;
            }
            return $"{address}:{tcpPort}";
        }

        /// <summary>
        /// TCP endpoints get a null service path. HTTP and HTTPS get "BridaVelServices".
        /// </summary>
        private string GetServicePath(string path, ConnectionType connectionType) {
            if (connectionType == ConnectionType.TCP) {
                return null;
            }
            return path;
        }

        private List<TM> ParseTMTree(string xml) {
            return TMTreeParser.ParseXml(xml).ToList();
        }

        /// <summary>
        /// Lazy iterator: the client opens when enumeration starts and stays open until enumeration
        /// ends or the enumerator is disposed. GetTermBases forces this with ToList.
        /// </summary>
        private IEnumerable<TermBase> EnumerateServerTermBases() {
            using (var searchClient = GetMultiTransSearchClient()) {
                foreach (var rawTermBase in searchClient.GetTermBases(Token)) {
                    yield return new TermBase {
                        Id = rawTermBase.Id,
                        Name = rawTermBase.Name
                    };
                }
            }
        }

        private IEnumerable<TermBaseLanguage> EnumerateTermBaseLanguages(int termBaseId) {
            using (var searchClient = GetMultiTransSearchClient()) {
                foreach (var l in searchClient.GetTermBaseLanguages(Token, termBaseId)) {
                    yield return new TermBaseLanguage(termBaseId, l.LanguageId, LanguageMapper?.ConvertFromIso3LetterCode(l.IsoCode));
                }
            }
        }

        /// <summary>
        /// Lazy, so each Term is built, and mapLanguage called, only when the sequence handed to
        /// TermPage or TermGroup is enumerated.
        /// </summary>
        private IEnumerable<Term> ConvertTerms(IEnumerable<BridaVel.Services.MultiTrans.Contracts.Term> rawTerms,
                                               Func<int, TermBaseLanguage> mapLanguage) {
            foreach (var t in rawTerms) {
                yield return new Term(mapLanguage(t.LanguageId), t.TermGroupId, t.TermId, t.Text);
            }
        }

        /// <summary>
        /// Defaults before any caller settings: English to French, and subsegment search on for
        /// termbases but off for both TM kinds.
        /// </summary>
        private void InitOptions() {
            _options.setLanguages("eng", "fra");
            _options.termBase.searchSubsegments = true;
            _options.textBase.searchSubsegments = false;
            _options.teamServer.searchSubsegments = false;
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The flag makes repeated Dispose calls do nothing. The search client is released only
        /// when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    _multiTransSearchService?.Dispose();
                    _multiTransSearchService = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose() {
            Dispose(true);
        }
        #endregion
    }
}

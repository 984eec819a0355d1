/*
 * Proxy for the search service at MultiTrans/SearchService/Service.svc, covering TM and
 * terminology searches plus termbase browsing. Each method forwards its arguments through WcfCall
 * unchanged and returns the raw contract types, which ClientSession converts into its own
 * TermBase, Term, TermPage and TermGroup objects. The token arguments come from ClientSession's
 * directory session, except for the two searches, which rely on the token stored in SearchOptions.
 */
namespace MultiTrans.SearchAPI.WCF {
    using System.Collections.Generic;
    using BridaVel.BasicTypes.Search;
    using BridaVel.Services.MultiTrans.Contracts;
    using BridaVel.Utilities.CSharp;
    using BridaVel.Utilities.CSharp.Common.WCF;

    class MultiTransSearchClient : ServiceProxy<IMultiTransSearchService> {
        public MultiTransSearchClient(ConnectionType connType, string serverAddress, string servicePath) : base(connType, serverAddress, servicePath) {
        }

        protected override string getServiceAddress() {
            return "MultiTrans/SearchService/Service.svc";
        }

        public ParagraphResults Search(SearchOptions options, string text) {
            // The third argument to search is always an empty string.
            return WcfCall(channel => channel.search(options, text, string.Empty), 2);
        }

        public ParagraphResults SearchTerminology(SearchOptions options, string text) {
            return WcfCall(channel => channel.searchTerminology(options, text), 2);
        }

        public List<ServerTermBase> GetTermBases(string token) {
            return WcfCall(channel => channel.GetTermBases(token), 2);
        }

        public List<TermBaseLanguage> GetTermBaseLanguages(string token, int termBaseId) {
            return WcfCall(channel => channel.GetTermBaseLanguages(token, termBaseId), 2);
        }

        public int GetTermCount(string securityToken, int termBaseId, int termBaseLanguageId) {
            return WcfCall(channel => channel.GetTermCount(securityToken, termBaseId, termBaseLanguageId), 2);
        }

        public TermPage GetTermPage(string securityToken, int termBaseId, int termBaseLanguageId, string startTerm, int pageSize) {
            // A null startTerm asks for the first page. Otherwise the page begins relative to that
            // term's text.
            return WcfCall(channel => channel.GetTermPage(securityToken, termBaseId, termBaseLanguageId, startTerm, pageSize), 2);
        }

        public TermGroup GetTermGroup(string securityToken, int termBaseId, int termGroupId) {
            return WcfCall(channel => channel.GetTermGroup(securityToken, termBaseId, termGroupId), 2);
        }
    }
}

/*
 * Proxy for the text base search service at TextBase/SearchService/Service.svc, used by
 * ClientSession for concordance search. It merges the hits of every match returned by the server
 * into a single list.
 */
namespace MultiTrans.SearchAPI.WCF {
    using System;
    using System.Collections.Generic;
    using BridaVel.Services.TextBase.Search.Contracts;
    using BridaVel.Utilities.CSharp;
    using BridaVel.Utilities.CSharp.Common.WCF;

    class TextBaseSearchClient : ServiceProxy<ITextBaseSearchService> {
        public TextBaseSearchClient(ConnectionType connType, string serverAddress, string servicePath) : base(connType, serverAddress, servicePath) {
        }

        protected override string getServiceAddress() {
            return "TextBase/SearchService/Service.svc";
        }

        /// <summary>
        /// Returns null on a null or empty reply. Otherwise hits are appended in match order, with
        /// capacity grown per match. For example, matches with 3 and 4 hits give capacity 3, then
        /// 7, and a 7-item list.
        /// </summary>
        public IList<TermHit> SearchTerm(SearchParameters parameters, string text) {
            var rawMatches = WcfCall(channel => channel.searchTerm(parameters, text), 2);
            if (rawMatches == null || rawMatches.Count == 0) {
                return null;
            }

            var matchedHits = new List<TermHit>(rawMatches[0].Hits.Count);
            matchedHits.AddRange(rawMatches[0].Hits);
            for (int i = 1; i < rawMatches.Count; i++) {
                matchedHits.Capacity += rawMatches[i].Hits.Count;
                matchedHits.AddRange(rawMatches[i].Hits);
            }

            return matchedHits;
        }
    }
}

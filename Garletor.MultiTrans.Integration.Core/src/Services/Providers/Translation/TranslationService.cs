/*
 * Runs translation-memory and concordance searches through the session of a shared
 * ISessionConnection, returning null instead of searching when there is no text or no logged-in
 * session.
 */
using BridaVel.BasicTypes.Search;
using BridaVel.Services.TextBase.Search.Contracts;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using System.Collections.Generic;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Translation
{
    public class TranslationService : ITranslationService
    {
        private const float DefaultFuzzyFactor = 0.2f;

        private readonly ISessionConnection _connection;

        public TranslationService(ISessionConnection connection)
        {
            _connection = connection;
        }

        public ParagraphResults SearchInTMs(string text)
        {
            // A null result means the search was skipped, not that it found nothing, so callers
            // must check for it; both a non-null session and IsLoggedIn are required.
            if (string.IsNullOrEmpty(text) || _connection.ClientSession == null || !_connection.IsLoggedIn)
            {
                return null;
            }

            return _connection.ClientSession.SearchTMs(text);
        }

        public IList<TermHit> ConcordanceSearchTMs(string text, int maxResults)
        {
            if (string.IsNullOrEmpty(text) || _connection.ClientSession == null || !_connection.IsLoggedIn)
            {
                return null;
            }

            // maxResults is passed through unchecked.
            return _connection.ClientSession.ConcordanceSearchTMs(text, maxResults);
        }
    }
}

/*
 * Single server term in a given language with its text. TermGroupId links it to the term group
 * that holds the source term and its translations.
 */
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class ServerTerm : IServerTerm {
        public IServerLanguage Language { get; }
        public string          Text     { get; }

        public int TermGroupId { get; set; }
        public int Id          { get; set; }

        public ServerTerm(IServerLanguage language, int groupId, int id, string text) {
            Language    = language;
            Text        = text;
            TermGroupId = groupId;
            Id          = id;
        }
    }
}

/*
 * Wraps a server TermBaseLanguage and copies its IsoCode and LanguageId into Code and Id at
 * construction. TerminologyService keeps the wrapped object for paged term requests.
 */
using MultiTrans.SearchAPI.TermBases;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class ServerLanguage : IServerLanguage {
        public int    Id                { get; }
        public string Code              { get; }

        public TermBaseLanguage TermbaseLanguage { get; }

        public ServerLanguage(TermBaseLanguage lang) {
            TermbaseLanguage = lang;
            Code = lang.IsoCode;
            Id = lang.LanguageId;
        }
    }
}

/*
 * Server termbase with its languages and, once loaded, its term groups. The constructor records
 * the id, the name and one ServerLanguage per server language. Terms stays null until
 * InitializeTerms creates one group per source term. AddTerms then attaches each target term to
 * the group with the same TermGroupId, so InitializeTerms must run first.
 */
using System.Collections.Generic;
using System.Linq;
using BridaVel.BasicTypes.Search;
using MultiTrans.SearchAPI.SearchResources;
using MultiTrans.SearchAPI.TermBases;
using NLog;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class ServerTermbase : IServerTermbase {
        public int Id { get; }
        public string Name { get; }
        
        public List<IServerTermGroup> Terms { get; set; }

        public List<IServerLanguage> Languages { get; } = new List<IServerLanguage>();
      
        public ServerTermbase(SearchResource serverTermbase, TermBaseLanguages languages) {
            Id   = serverTermbase.Id;
            Name = serverTermbase.Name;
            foreach (var lang in languages.Languages) {
                Languages.Add(new ServerLanguage(lang));
            }
        }

        /// <summary>
        /// Replaces any earlier groups. For example, three source terms give three groups, each
        /// holding only its source term.
        /// </summary>
        public void InitializeTerms(List<Term> sourceTerms, IServerLanguage sourceLanguage) {
            Terms = new List<IServerTermGroup>(sourceTerms.Count);
            foreach (var term in sourceTerms) {
                var group = new ServerTermGroup(term, sourceLanguage);
                Terms.Add(group);
            }
        }
        
        /// <summary>
        /// Each lookup scans the groups in order, and the first group with a matching id wins.
        /// </summary>
        public void AddTerms(List<Term> targetTerms, IServerLanguage lang) {
            foreach (var term in targetTerms) {
                var group = Terms.FirstOrDefault(tg => tg.TermGroupId == term.TermGroupId);
                // A target term whose group has no source term is logged and dropped, not given a
                // new group.
                if (group == null) {
                        LogManager.GetCurrentClassLogger().Info($"    skipping translation ['{term.Language.IsoCode}' '{term.Text}']" + $", cannot locate a source term to match it with");
                        continue;
                    }
                    group.Terms.Add(new ServerTerm(lang, group.TermGroupId, term.TermId, term.Text));
            }
        }
    }
}

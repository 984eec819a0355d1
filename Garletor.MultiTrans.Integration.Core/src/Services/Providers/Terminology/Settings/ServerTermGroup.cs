/*
 * Groups a source term with its translations by TermGroupId. The constructor puts the source term
 * first in Terms, and ServerTermbase.AddTerms later appends target terms whose group id matches.
 */
using System.Collections.Generic;
using MultiTrans.SearchAPI.TermBases;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class ServerTermGroup : IServerTermGroup {
        public int                    TermGroupId { get; set; }

        public List<IServerTerm> Terms { get; } = new List<IServerTerm>();

        public ServerTermGroup(Term sourceTerm, IServerLanguage sourceLanguage) {
            // source term and language       TermBase trm        server language                e.g. ('en-GB', 'Transcription')
            TermGroupId = sourceTerm.TermGroupId;
            // The source term takes its group id from the term itself, so later targets match on
            // sourceTerm.TermGroupId.
            Terms.Add(new ServerTerm(sourceLanguage, TermGroupId, sourceTerm.TermId, sourceTerm.Text));
        }        
    }
}

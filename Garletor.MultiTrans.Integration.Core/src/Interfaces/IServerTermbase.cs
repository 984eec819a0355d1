/*
 * Models server termbase content as term groups. Each group has an id and a list of terms, and
 * each term carries its own id, its group id, its text and one language. InitializeTerms and
 * AddTerms each take search-API terms together with the language those terms belong to.
 */
using System.Collections.Generic;
using MultiTrans.SearchAPI.TermBases;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IServerTerm
    {
        int Id { get; set; }
        IServerLanguage Language { get; }
        int TermGroupId { get; set; }
        string Text { get; }
    }

    public interface IServerTermGroup
    {
        int TermGroupId { get; set; }
        List<IServerTerm> Terms { get; }
    }
    public interface IServerTermbase
    {
        int Id { get; }
        List<IServerLanguage> Languages { get; }
        string Name { get; }
        List<IServerTermGroup> Terms { get; set; }

        void InitializeTerms(List<Term> sourceTerms, IServerLanguage sourceLanguage);
        void AddTerms(List<Term> targetTerms, IServerLanguage lang);
    }
}

/*
 * Extends the terminology provider's IEntry with a name, a read-only value and language, markup
 * positions, the searched text, and string ids for the term and its termbase.
 */
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ITermbaseEntry : IEntry
    {
        string Name{ get; set; }
        string Value { get; }
        IEntryLanguage ParentLanguage { get; }
        List<IMarkupPosition> Positions { get; set; }
        string SearchText { get; set; }
        string TermId { get; set; }
        string TermbaseId { get; set; }
    }

}

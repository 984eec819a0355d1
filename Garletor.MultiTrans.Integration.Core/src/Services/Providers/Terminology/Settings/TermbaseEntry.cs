/*
 * Terminology entry in a shape a provider can return. The constructor sets Id to 0, Value to an
 * empty string, ParentLanguage to a new EntryLanguage, and Transactions, Fields and Languages to
 * empty lists. Those members are get-only, so callers change the contents of the lists but not the
 * lists themselves. Name, Positions, SearchText, TermId and TermbaseId stay null until a caller
 * sets them.
 */
using System.Collections.Generic;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class TermbaseEntry : ITermbaseEntry {
        public TermbaseEntry() {
            Id             = 0;
            Value          = string.Empty;
            ParentLanguage = new EntryLanguage();
            Transactions   = new List<IEntryTransaction>();
            Fields         = new List<IEntryField>();
            Languages      = new List<IEntryLanguage>();
        }

        public int                        Id                  { get; set; }
        public string                     Name                { get; set; }
        public string                     Value               { get; }
        public IEntryLanguage             ParentLanguage      { get; }
        public IList<IEntryTransaction>   Transactions        { get; }
        public IList<IEntryField>         Fields              { get; }
        public IList<IEntryLanguage>      Languages           { get; }
        public List<IMarkupPosition>      Positions           { get; set; }
        public string                     SearchText          { get; set; }
        public string                     TermId              { get; set; }
        public string                     TermbaseId          { get; set; }
    }
}

/*
 * Settable, logic-free implementation of IEntryLanguage. It holds one language side of an entry:
 * locale, source flag, parent entry, fields and terms.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings {
    public class ProviderEntryLanguage : IEntryLanguage {
        public bool                IsSource         { get; set; }
        public string              Name             { get; set; }
        public CultureInfo         Locale           { get; set; }
        public IEntry              ParentEntry      { get; set; }
        public IList<IEntryField>  Fields           { get; set; }
        public IList<IEntryTerm>   Terms            { get; set; }
    }
}

/*
 * Bundles the options of one concordance search: the text bases to search, source and target
 * languages each given as a numeric code and an ISO string, a metadata filter, matching flags and
 * numeric limits. Each code and its ISO string are independent properties, and nothing keeps them
 * consistent. Unlike the other contracts this class has no Guid attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
    [DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	public class SearchParameters
    {
        /// <summary>
        /// These defaults apply only to instances built with this constructor; data contract
        /// deserialization does not run it, so a received instance holds whatever the message
        /// carries.
        /// </summary>
        public SearchParameters()
        {
            TextBaseIds = new List<int>();
            SearchFromLastDocument = true;
        }

        [DataMember]
        public List<int> TextBaseIds { get; set; }

        [DataMember]
        public int SourceLanguageCode { get; set; }

        [DataMember]
        public string SourceLanguageIso { get; set; }

        [DataMember]
        public int TargetLanguageCode { get; set; }

        [DataMember]
        public string TargetLanguageIso { get; set; }

        [DataMember]
        public string MetaDataFilter { get; set; }

        [DataMember]
        public bool SearchConsecutiveWords { get; set; }

		[DataMember]
		public bool MatchAllWords { get; set; }

        [DataMember]
        public bool SearchFromLastDocument { get; set; }

        [DataMember]
        public int StemmingOptions { get; set; }

        [DataMember]
        public int MaxSearchMatches { get; set; }

        [DataMember]
        public int SegmentOffset { get; set; }

        [DataMember]
        public int MinWordCount { get; set; }

        [DataMember]
        public int MinNonExcludedWords { get; set; }

        [DataMember]
        public bool UseExcludeList { get; set; }

		[DataMember]
		public bool ReturnUnalignedConcordances { get; set; }
    }
}

/*
 * Serializable carrier for a language pair that implements ILanguagePair over plain lists and a
 * dictionary filled by whoever builds it. Every member crosses the wire except AlignmentModified,
 * which has no DataMember attribute and so stays in the process that sets it. The size and
 * enumerator methods read ForwardMapping and ReverseMapping directly, so both must be set before
 * those methods are called.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("A6F91366-4BCF-4825-9626-F80DDB0B2CFE")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class LanguagePair : ILanguagePair
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LanguagePair()
		{
		}

		[DataMember]
		public int SourceLang { get; set; }

		[DataMember]
		public int TargetLang { get; set; }

		[DataMember]
		public int AlignmentCount { get; set; }

		[DataMember]
		public IDictionary<int, int> FilePairAlignments { get; set; }

		[DataMember]
		public IList<int> ForwardMapping { get; set; }

		[DataMember]
		public IList<int> ReverseMapping { get; set; }

		/// <summary>
		/// Marks this object as no longer consistent and therefore to be re-loaded
		/// from the DB when requested next time.
		/// </summary>
		public bool AlignmentModified { get; set; }

		public ILanguagePairDocumentMapping getDocumentMapping()
		{
			// The mapping wraps this same dictionary rather than a copy, so later changes to
			// FilePairAlignments show through it.
			return new LanguagePairDocumentMapping(FilePairAlignments);
		}

		public int getForwardMappingSize()
		{
			return ForwardMapping.Count;
		}

		public int getReverseMappingSize()
		{
			return ReverseMapping.Count;
		}

		public IEnumerator getForwardMapping()
		{
			return ForwardMapping.GetEnumerator();
		}

		public IEnumerator getReverseMapping()
		{
			return ReverseMapping.GetEnumerator();
		}
}
};

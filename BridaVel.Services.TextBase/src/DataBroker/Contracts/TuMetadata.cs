/*
 * A serializable set of UDF value lists that describe one translation unit: the source and target
 * document, the alignment, and the source and target segment. Any list may be left null, and its
 * getter then returns null instead of an enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BridaVel.BasicTypes.Metadata;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("AD4DEDA2-1B16-4391-A733-D20A01683EAF")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class TuMetadata : ITuMetadata
	{
		[DataMember]
		public IList<UDFValue> SourceDocumentMetadata { get; set; }

		[DataMember]
		public IList<UDFValue> TargetDocumentMetadata { get; set; }

		[DataMember]
		public IList<UDFValue> AlignmentMetadata { get; set; }

		[DataMember]
		public IList<UDFValue> SourceSegmentMetadata { get; set; }

		[DataMember]
		public IList<UDFValue> TargetSegmentMetadata { get; set; }

		#region ITuMetadata Members

		public IEnumerator getSourceDocumentMetadata()
		{
			// A null return means the list was never set. An empty list still yields an enumerator
			// with no items, so callers must tell these two cases apart.
			if(SourceDocumentMetadata != null)
				return SourceDocumentMetadata.GetEnumerator();
			return null;
		}
		public IEnumerator getTargetDocumentMetadata()
		{
			if (TargetDocumentMetadata != null)
				return TargetDocumentMetadata.GetEnumerator();
			return null;
		}
		public IEnumerator getAlignmentMetadata()
		{
			if (AlignmentMetadata != null)
				return AlignmentMetadata.GetEnumerator();
			return null;
		}
		public IEnumerator getSourceSegmentMetadata()
		{
			if (SourceSegmentMetadata != null)
				return SourceSegmentMetadata.GetEnumerator();
			return null;
		}
		public IEnumerator getTargetSegmentMetadata()
		{
			if (TargetSegmentMetadata != null)
				return TargetSegmentMetadata.GetEnumerator();
			return null;
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public TuMetadata()
		{
		}
	}

}

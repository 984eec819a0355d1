/*
 * Exposes the metadata of a translation unit as five enumerators: both documents, the alignment
 * and both segments.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("3BCFCB09-2585-41E8-8C05-FE04004997C9")]
	public interface ITuMetadata
	{
		IEnumerator getSourceDocumentMetadata();
		IEnumerator getTargetDocumentMetadata();
		IEnumerator getAlignmentMetadata();
		IEnumerator getSourceSegmentMetadata();
		IEnumerator getTargetSegmentMetadata();
	}
}

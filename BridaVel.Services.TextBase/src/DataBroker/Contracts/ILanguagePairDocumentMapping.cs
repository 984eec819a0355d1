using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// Mapping of from document identifier to corresponding alignment count.
	/// </summary>
	[Guid("A9221FF4-9E8B-492f-9EB2-B7E932306D93")]
	public interface ILanguagePairDocumentMapping
	{
		/// <summary>
		/// This function provides a count of alignments in the specified document.
		/// </summary>
		/// <param name="docId">the document identifier</param>
		/// <returns>The corresponding alignment count</returns>
		int getDocumentAlignmentCount(int docId);
	};
}

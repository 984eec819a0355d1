/*
 * A read-only lookup of the alignment count for each document id, over a dictionary held by
 * reference.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("7E514C17-7E40-4ac5-93DC-5D8F8214D27B")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class LanguagePairDocumentMapping : ILanguagePairDocumentMapping
	{
		private IDictionary<int, int> mMapping;

		public LanguagePairDocumentMapping(IDictionary<int, int> mapping)
		{
			mMapping = mapping;
		}

		public int getDocumentAlignmentCount(int docId)
		{
			// An id that is missing from the dictionary makes the indexer throw
			// KeyNotFoundException rather than return zero.
			return mMapping[docId];
		}
}
};

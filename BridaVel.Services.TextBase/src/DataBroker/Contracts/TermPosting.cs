/*
 * A serializable location of a term occurrence: the document and the first segment it appears in.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("3CB981C2-F1D6-40de-B2A4-E2BA71D6F529")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class TermPosting : ITermPosting
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TermPosting()
		{
		}

		[DataMember]
		public int DocumentId { get; set; } // document identifier
	
		[DataMember]
		public int SegmentId { get; set; } // first segment identifier
	};
};

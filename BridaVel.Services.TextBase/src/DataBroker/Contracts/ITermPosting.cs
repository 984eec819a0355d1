using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// A term occurrence; TermPosting is the serializable implementation.
	/// </summary>
	[Guid("9BA908C9-7E19-4a2f-A01C-863379828F92")]
	public interface ITermPosting
	{
		// Document identifier.
		int DocumentId { get; set; }

		// Identifier of the first segment.
		int SegmentId { get; set; }
	};
};

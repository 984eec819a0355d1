using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// Segment ids are half-open: FirstSegment 10 with LastSegment 15 covers segments 10 to 14,
	/// five in all. Ids may be reused over time.
	/// </summary>
	[Guid("C32C859E-3CD9-42c1-B4DC-75C08800F98A")]
	public interface IDocumentRecord
	{
		// Document size in bytes.
		int FileSize { get; set; }

		// Identifier of the first segment.
		int FirstSegment { get; set; }

		// System file name this document has been imported from (URL or whatever)
		string ImportedName { get; set; }

		// Identifier of the last segment (excluded).
		int LastSegment { get; set; }

		// Original file name for each of parent files
		string OriginalName { get; set; }

		// Count of segments at this document.
		int SegmentCount { get; set; }

		// Unique document identifier (may be reused aftre some time)
		int Id { get; set; }
	};
};

/*
 * Declares alignment quality levels and a record that ties a run of source segments to a run of
 * target segments in one document. The level values are not in confidence order.
 */
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	public enum AlignmentType
	{
		NotCreated=255,
		LowProbability=0,
		MediumProbability=2,
		HighProbability=4,
		ManuallyConfirmed=3
	};

	[Guid("085AAE20-3DC5-443b-AF16-05375A6B30BB")]
	public interface IAlignmentRecord
	{
		int Id { get; }
		int DocumentId { get; set; }	// DocumentId is needed for 'delete' operation.
		int SourceSegmentStart { get; set; }
		int SourceSegmentCount { get; set; }
		int TargetSegmentStart { get; set; }
		int TargetSegmentCount { get; set; }
		AlignmentType Type { get; set; }
	};
};

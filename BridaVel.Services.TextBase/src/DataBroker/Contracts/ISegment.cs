/*
 * A segment's start, length and word count, all of them read-write.
 */
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("A0208E8E-26AD-4992-AE8E-E5B8F57E7EF9")]
	public interface ISegment
	{
		int Length { get; set; }
		int Start { get; set; }
		int WordCount { get; set; }
	};
}

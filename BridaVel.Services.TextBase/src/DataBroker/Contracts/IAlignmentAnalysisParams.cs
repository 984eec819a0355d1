/*
 * Input to an alignment analysis: the text base, the two language ids, and the criteria tags, set
 * as one string.
 */
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("6E1E6293-4469-4068-96DB-779A55ADD07B")]
	public interface IAlignmentAnalysisParams
	{
		int textBaseId { get; set; }
		int SourceLanguageId { get; set; }
		int TargetLanguageId { get; set; }

		void setAlignmentAnalysisCriteriaTags(string value);
	}
}

/*
 * One row of an alignment analysis result: a document with its source and target names, the
 * criterion it matched, and a message.
 */
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("53253533-4E1F-4A9D-AD38-516D36D0B0CD")]
	public interface IAlignmentAnalysisDocumentPairs
	{
		int DocId { get; set; }
		string SourceDocName { get; set; }
		string TargetDocName { get; set; }
		string AlignmentAnalysisCriterionTag { get; set; }
		string AlignmentAnalysisCriterionName { get; set; }

		string Message { get; set; }
	}
}

/*
 * Output of an alignment analysis for one text base and language pair, with its document pairs
 * exposed as a non-generic enumerator.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("E2669FA9-F13C-4346-95D0-1DEC98AFAAB2")]
	public interface IAlignmentAnalysisResults
	{
		int textBaseId { get; set; }
		int SourceLangId { get; set; }
		int TargetLangId { get; set; }

		IEnumerator getDocumentPairs();
	}
}

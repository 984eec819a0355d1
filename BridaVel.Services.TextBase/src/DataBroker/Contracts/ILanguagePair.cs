/*
 * A source and target language pair with its alignment count, per-document alignment counts, and
 * forward and reverse mappings read through size and enumerator methods.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("E91411C4-20AA-4124-96C5-0EB8B8E4ED34")]
	public interface ILanguagePair
	{
		int AlignmentCount { get; set; }
		int SourceLang { get; set; }
		int TargetLang { get; set; }

		ILanguagePairDocumentMapping getDocumentMapping();

		int getForwardMappingSize();
		int getReverseMappingSize();

		IEnumerator getForwardMapping();
		IEnumerator getReverseMapping();
	};
};

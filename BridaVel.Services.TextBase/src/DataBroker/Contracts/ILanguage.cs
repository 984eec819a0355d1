using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// Generic interface to each of Language objects to be accessed from the client code.
	/// </summary>
	[Guid("1B34F60F-B831-4cc2-BB77-06776FFAFC5D")]
	public interface ILanguage
	{
		int CollocationCount { get; set; }
		bool IsEmpty { get; set; }
		int LangCode { get; set; }
		/// <summary>
		/// Both forms are needed because some operations take numeric language codes and others
		/// take ISO strings.
		/// </summary>
		string LangIsoCode { get; set; }
		int SentenceCount { get; set; }
		int WordClassCount { get; set; }
		int WordCount { get; set; }
	};
}

/*
 * Holds one source/target language pair for an alignment job plus an optional lexicon path. It is
 * a data contract that COM clients reach only through IAlignmentLanguagePair, since no class
 * interface is generated.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8E730FDD-3009-4A18-9EC9-0757BE065503")]
	public class AlignmentLanguagePair: IAlignmentLanguagePair
	{
		public AlignmentLanguagePair()
		{
		}

		/// <summary>
		/// Copies only the two language codes from the LanguagePair; LexiconPath stays null until
		/// its setter runs.
		/// </summary>
		public AlignmentLanguagePair(
			ref LanguagePair langPair)
		{
			mSourceLangIso = langPair.sourceLang;
			mTargetLangIso = langPair.targetLang;
		}

		private string mSourceLangIso;

		[DataMember]
		public string SourceLangIso
		{
			get { return mSourceLangIso; }
			set { mSourceLangIso = value; }
		}

		private string mTargetLangIso;

		[DataMember]
		public string TargetLangIso
		{
			get { return mTargetLangIso; }
			set { mTargetLangIso = value; }
		}

		private string mLexiconPath;

		[DataMember]
		public string LexiconPath
		{
			get { return mLexiconPath; }
			set { mLexiconPath = value; }
		}
	}
}

/*
 * Holds the extraction results for one language: its code, the processed document and word counts,
 * a term count and a float coverage value. The constructor takes these in the order code,
 * documents, words, terms, coverage, which differs from the order the fields are declared in.
 * Clone gives a memberwise copy that is independent of the source, because every field is a value
 * type or an immutable string. Unlike AlignmentStatistics it has no [Serializable] attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("183A779B-522E-413E-96C8-FAFF4AA40CD2")]
	public class ExtractedLanguageStatistics: ICloneable, IExtractedLanguageStatistics
	{
        public ExtractedLanguageStatistics()
        {
        }

        public ExtractedLanguageStatistics(
			string isoCode,
			Int32 processedDocs,
			Int32 processedWords,
			Int32 termCount,
			float coverage)
		{
			mIsoCode = isoCode;
			mProcessedDocs = processedDocs;
			mProcessedWords = processedWords;
			mTermCount = termCount;
			mCoverage = coverage;
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		private string mIsoCode;

		[DataMember]
		public string IsoCode
		{
			get { return mIsoCode; }
			set { mIsoCode = value; }
		}

		private Int32 mTermCount;

		[DataMember]
		public Int32 TermCount
		{
			get { return mTermCount; }
			set { mTermCount = value; }
		}

		private float mCoverage;

		[DataMember]
		public float Coverage
		{
			get { return mCoverage; }
			set { mCoverage = value; }
		}

		private Int32 mProcessedDocs;

		[DataMember]
		public Int32 ProcessedDocs
		{
			get { return mProcessedDocs; }
			set { mProcessedDocs = value; }
		}

		private Int32 mProcessedWords;

		[DataMember]
		public Int32 ProcessedWords
		{
			get { return mProcessedWords; }
			set { mProcessedWords = value; }
		}
	}
}

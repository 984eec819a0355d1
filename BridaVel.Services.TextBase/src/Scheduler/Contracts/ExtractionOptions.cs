/*
 * Carries the settings for a term extraction run: whether term size is limited, the maximum term
 * size, the minimum term frequency and the languages to extract. The four-argument constructor
 * keeps the caller's language list by reference, so addLanguage also changes the caller's list.
 * Passing null for that list makes both addLanguage and ToString throw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F42C65DF-1615-484D-9160-782FEF931D94")]
	public class ExtractionOptions: IExtractionOptions
	{
		public ExtractionOptions()
		{
			mLanguages = new List<string>();
		}

		
		public ExtractionOptions(
			bool limitTermSize,
			Int32 maxTermSize,
			Int32 minTermFreq,
			List<string> langsToExtract)
		{
			mLimitTermSize = limitTermSize;
			mMaxTermSize = maxTermSize;
			mMinTermFreq = minTermFreq;
			mLanguages = langsToExtract;
		}

		private bool mLimitTermSize;

		[DataMember]
		public bool LimitTermSize
		{
			get { return mLimitTermSize; }
			set { mLimitTermSize = value; }
		}

		private Int32 mMaxTermSize;

		[DataMember]
		public Int32 MaxTermSize
		{
			get { return mMaxTermSize; }
			set { mMaxTermSize = value; }
		}

		private Int32 mMinTermFreq;

		[DataMember]
		public Int32 MinTermFreq
		{
			get { return mMinTermFreq; }
			set { mMinTermFreq = value; }
		}

		private List<string> mLanguages;

		[DataMember]
		public List<string> Languages
		{
			get { return mLanguages; }
			set { mLanguages = value; }
		}

		public void addLanguage(
			string language)
		{
			mLanguages.Add(language);
		}

		/// <summary>
		/// For en and de, true, 5 and 2 the result is Languages="en|de" LimitTermSize="True"
		/// MaxTermSize="5" MinTermFrequency="2".
		/// </summary>
		public override System.String ToString()
		{
			return String.Format("Languages=\"{0}\" LimitTermSize=\"{1}\" MaxTermSize=\"{2}\" MinTermFrequency=\"{3}\"",
				String.Join("|", Languages), LimitTermSize, MaxTermSize, MinTermFreq);
		}
	}
}

/*
 * Reports one alignment result for a language pair: source and target codes, a count and a
 * percentage, each a plain read/write property serialized by data contract. Unlike the option
 * classes it is also marked [Serializable], so runtime serialization can copy its private fields.
 * The four-argument constructor only stores its arguments, and the parameterless one leaves the
 * strings null and the numbers zero.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73320D80-25AE-477C-8C34-D4DBA2378E27")]
	[Serializable]
	public class AlignmentStatistics: IAlignmentStatistics
	{
        public AlignmentStatistics()
        {
        }

        public AlignmentStatistics(
			string sourceLangIso,
			string targetLangIso,
			int alignmentCount,
			float percentage)
		{
			mSourceLangIso = sourceLangIso;
			mTargetLangIso = targetLangIso;
			mAlignmentCount = alignmentCount;
			mPercentage = percentage;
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

		private int mAlignmentCount;
		
		[DataMember]
		public int AlignmentCount
		{
			get { return mAlignmentCount; }
			set { mAlignmentCount = value; }
		}

		private float mPercentage;

		[DataMember]
		public float Percentage
		{
			get { return mPercentage; }
			set { mPercentage = value; }
		}
	}
}

/*
 * Collects the settings for an alignment run: an integer method code, a confirm flag and a list of
 * AlignmentLanguagePair entries. The three-argument constructor wraps each incoming LanguagePair
 * in a new AlignmentLanguagePair and keeps the input order. addLanguagePair appends one more
 * entry. ToString lists only the language pairs, not the method or the flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Scheduler.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3FE171C9-CC85-4B42-A7F2-DA323D7606A4")]
	public class AlignmentOptions: IAlignmentOptions
	{
		public AlignmentOptions()
		{
			mLanguagePairs = new List<AlignmentLanguagePair>();
		}

		/// <summary>
		/// A null languagePairs throws at Count, and an empty one leaves an empty pair list.
		/// </summary>
		public AlignmentOptions(
			Int32 alignmentMethod,
			List<LanguagePair> languagePairs,
			Boolean confirm)
		{
			mAlignmentMethod = alignmentMethod;
			mLanguagePairs = new List<AlignmentLanguagePair>();
			for (int i = 0; i < languagePairs.Count; i++)
			{
				// The element is copied to a local because an indexer result cannot be passed by
				// ref.
				LanguagePair lp = languagePairs[i];
				AlignmentLanguagePair alp = new AlignmentLanguagePair(ref lp);
				mLanguagePairs.Add(alp);
			}
			mConfirm = confirm;
		}

		private System.Collections.Generic.List<AlignmentLanguagePair> mLanguagePairs;

		[DataMember]
		public System.Collections.Generic.List<AlignmentLanguagePair> LanguagePairs
		{
			get { return mLanguagePairs; }
			set { mLanguagePairs = value; }
		}

		public void addLanguagePair(
			IAlignmentLanguagePair languagePair)
		{
			// The cast throws InvalidCastException for any IAlignmentLanguagePair that is not an
			// AlignmentLanguagePair.
			mLanguagePairs.Add((AlignmentLanguagePair)languagePair);
		}

		private int mAlignmentMethod;

		[DataMember]
		public int AlignmentMethod
		{
			get { return mAlignmentMethod;}
			set { mAlignmentMethod = value; }
		}

		private bool mConfirm;
		[DataMember]
		public bool Confirm
		{
			get { return mConfirm; }
			set { mConfirm = value; }
		}

		public override System.String ToString()
		{
			// For pairs en-de and fr-en the result is the header line followed by one line for
			// each pair, each indented eight spaces and ended by a newline.
			if (mLanguagePairs == null || mLanguagePairs.Count == 0)
			{
				return "{none}\n";
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("    AlignmentLanguagePairs:\n");
			foreach (AlignmentLanguagePair lp in mLanguagePairs)
			{
				sb.Append("        ");
				sb.Append(lp.SourceLangIso);
				sb.Append("-");
				sb.Append(lp.TargetLangIso);
				sb.Append("\n");
			}
			return sb.ToString();
		}
	}
}

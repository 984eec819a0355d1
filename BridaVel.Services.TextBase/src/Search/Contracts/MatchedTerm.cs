/*
 * Collects the search hits for one term and groups them by translation. addTranslation files each
 * hit under a HitTranslation chosen by a case-insensitive key and does not add the hit to Hits.
 * mTranslations keeps the groups in first-seen order, and mTranslationHash looks up the same
 * objects. calculateStats is meant to run after every translation has been added: it sorts the
 * groups by hit count and gives percentages to the leading ones. SortByFilterPenalty reorders Hits
 * on its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Collections;
using BridaVel.Services.TextBase.Search.Contracts;

namespace BridaVel.Services.TextBase.Search.Contracts
{
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
    [KnownType(typeof(TermHit))]
    [KnownType(typeof(HitTranslation))]
    [Guid("AAA446CA-932E-4eff-B99B-D4B360E892DF")]
    public class MatchedTerm : IMatchedTerm
    {
		[DataMember]
		List<HitTranslation> mTranslations;
		Hashtable mTranslationHash;

		public MatchedTerm()
        {
			Hits = new List<TermHit>();
			mTranslations = new List<HitTranslation>();
			mTranslationHash = new Hashtable();
        }

		[DataMember]
		public string Term { get; set; }

		[DataMember]
		public IList<TermHit> Hits { get; set; }

		public IList<HitTranslation> Translations
        {
			get { return mTranslations; }
        }

		public int getHitCount()
        {
			return Hits.Count;
        }

		public System.Collections.IEnumerator getHits()
		{
			return Hits.GetEnumerator();
		}

		public int getTranslationCount()
		{
			return Translations.Count;
		}

        public System.Collections.IEnumerator getTranslations()
        {
			return Translations.GetEnumerator();
        }

		public void addTranslation(
			TermHit hit,
			string translation)
		{
			HitTranslation tran;
			string key;
			// Translations that differ only in case share one group and keep the first spelling
			// seen; null and empty both map to a single-space key and share a group too.
			key = (String.IsNullOrEmpty(translation) ? " " : translation.ToLower());
			if (mTranslationHash.ContainsKey(key))
			{
				tran = mTranslationHash[key] as HitTranslation;
			}
			else
			{
				// If it's a new term, insert it into the place where we want to show it.
				tran = new HitTranslation(translation);
				mTranslations.Add(tran);
				mTranslationHash.Add(key, tran);
			}
			tran.addHit(hit);
		}

		public void calculateStats()
		{
			// Sorts by hit count in descending order; List.Sort is not stable, so groups with
			// equal counts may change order.
			mTranslations.Sort((a, b) => b.Frequency - a.Frequency);// Sort descending
			int pos = 0;
			// With more than five groups and none holding more than one hit, pos stays 0 and the
			// final loop sets every percentage to zero.
			if (mTranslations.Count > 5 && mTranslations.FindIndex(t => t.Frequency > 1) < 0)
			{
				// all singletons so no percentage calc'd
			}
			else
			{
				double all = 0;
				mTranslations.ForEach(t => all += t.Frequency);
				// Groups are taken from the top until they cover 80 percent of all hits, but any
				// group after the first whose count is under 10 percent of that target stops the
				// scan. Example: counts 6, 3 and 1 give a target of 8. The 6 is taken, 3/8 is
				// 0.375 so the 3 is taken, and partial is then 9, which reaches 8. The groups get
				// 67 and 33 percent, and the 1 gets 0.
				all *= 0.8;
				double partial = 0;
				while (pos < mTranslations.Count && partial < all)
				{
					double freq = mTranslations[pos].Frequency;
					if (pos > 0 && freq / all < 0.1)
					{
						break;
					}
					partial += freq;
					pos++;
				}
				for (int i = 0; i < pos; i++)
				{
					double freq = mTranslations[i].Frequency;
					// Math.Max keeps every selected group at 1 percent or more after rounding.
					mTranslations[i].Percentage = Math.Max(1, Math.Round(100 * (freq / partial)));
				}
			}
			for (int i = pos; i < mTranslations.Count; i++)
			{
				mTranslations[i].Percentage = 0;
			}
		}

		/// <summary>
		/// Exchange sort in place over Hits, highest FilterPenalty first, using n squared
		/// comparisons.
		/// </summary>
		public void SortByFilterPenalty()
		{
			for(int x = 0; x < Hits.Count; x++)
			{
				for(int i = x+1; i < Hits.Count; i++)
				{
					if(Hits[x].FilterPenalty < Hits[i].FilterPenalty)
					{//Swap
						TermHit temp = Hits[x];
						Hits[x] = Hits[i];
						Hits[i] = temp;
					}
				}
			}
		}

		[DataMember]
		public int Differences
		{
			set;
			get;
		}
    }
}

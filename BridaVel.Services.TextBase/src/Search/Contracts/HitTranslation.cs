/*
 * Groups the hits that share one translation of a matched term; MatchedTerm creates one group for
 * each distinct translation and later sets Percentage.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A31547F8-5F6C-4228-A5AF-A43039042764")]
	public class HitTranslation: IHitTranslation
	{
		public HitTranslation(
			string text)
		{
			Translation = text;
			Hits = new List<TermHit>();
		}

		public System.Collections.IEnumerator getHits()
		{
			return Hits.GetEnumerator();
		}

		[DataMember]
		public string Translation { get; set; }

		[DataMember]
		public double Percentage { get; set; }

		[DataMember]
		public IList<TermHit> Hits { get; set; }

		/// <summary>
		/// Recomputed on every read from the hit count and not serialized;
		/// MatchedTerm.calculateStats sorts and weights the groups by it.
		/// </summary>
		public int Frequency
		{
			get { return Hits.Count; }
		}

		/// <summary>
		/// Overwrites the hit's Translation with this group's text, so every hit in a group carries
		/// the same spelling.
		/// </summary>
		public void addHit(
			TermHit hit)
		{
			Hits.Add(hit);
			hit.Translation = Translation;
		}
	}
}

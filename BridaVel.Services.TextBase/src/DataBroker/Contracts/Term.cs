/*
 * A serializable term with its text, statistics, selection state and the postings where it occurs.
 * TermPosting is registered as a known type. Field initializers do not run when
 * DataContractSerializer creates an instance, so after deserialization the list comes only from
 * the Postings member.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("DBD76F66-6E7B-46f8-AF4E-7C576989C374")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	[KnownType(typeof(TermPosting))]
	public class Term : ITerm
	{
		/// <summary>
		/// Starting with an empty list lets AddPosting work on a freshly constructed Term.
		/// </summary>
		private IList<TermPosting> mPostings = new List<TermPosting>();

		/// <summary>
		/// Constructor
		/// </summary>
		public Term()
		{
		}

		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Text { get; set; }

		[DataMember]
		public int Frequency { get; set; }

		[DataMember]
		public int Attribute { get; set; }

		[DataMember]
		public bool Selected { get; set; }

		[DataMember]
		public int Accuracy { get; set; }

		[DataMember]
		public int SelectedPosting { get; set; }

		[DataMember]
		public IList<TermPosting> Postings
		{
			get { return mPostings; }
			set { mPostings = value; }
		}

		public IEnumerator getPostings()
		{
			return Postings.GetEnumerator();
		}

		public void AddPosting(TermPosting aPosting)
		{
			// Appends without checking for an equal posting, so keeping postings unique is up to
			// the caller.
			mPostings.Add(aPosting);
		}
	};
};

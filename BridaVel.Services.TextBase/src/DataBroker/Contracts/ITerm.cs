using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// Term.AddPosting appends without checking, so the caller must keep postings unique.
	/// Term.getPostings throws if Postings was set to null.
	/// </summary>
	[Guid("C71F9F9A-2167-4052-9B64-301BBD871AED")]
	public interface ITerm
	{
		// term identifier
		int Id { get; set; }

		// accuracy of the term within the corpus or posting
		int Accuracy { get; set; }

		// additional term description
		int Attribute { get; set; }

		// in the corpus usage frequency
		int Frequency { get; set; }

		// has the term been selected
		bool Selected { get; set; }

		// the selected posting
		int SelectedPosting { get; set; }

		// the term body
		string Text { get; set; }

		// iterator method returning the collection of postings containing the term
		IEnumerator getPostings();

		// adds a new posting
		// The posting must not yet exist.
		void AddPosting( TermPosting aPosting );
	};
};

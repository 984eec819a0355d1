/*
 * A serializable pair of a head term and its translation terms. Both fields start non-null, so
 * getTerm and addTranslation work on a new group. The head is typed as ITerm, and the KnownType
 * attribute lets the serializer resolve it as Term.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("1437EB69-5AF1-4ea5-AE6E-4C1C018C4278")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	[KnownType(typeof(Term))]
	public class TermGroup : ITermGroup
	{
		private ITerm mTerm = new Term();
		private IList<Term> mTranslations = new List<Term>();

		/// <summary>
		/// Constructor
		/// </summary>
		public TermGroup()
		{
		}

		[DataMember]
		public ITerm term { get { return mTerm; } set { mTerm = value; } }

		[DataMember]
		public IList<Term> translations { get { return mTranslations; } set { mTranslations = value; } }

		#region ITermGroup Members

		public ITerm getTerm()
		{
			return mTerm;
		}

		public IEnumerator getTranslations()
		{
			return mTranslations.GetEnumerator();
		}

		public void addTranslation(Term aTerm)
		{
			mTranslations.Add(aTerm);
		}

		#endregion
	};
};

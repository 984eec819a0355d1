/*
 * A serializable text base header that implements ITextBaseHeader, carrying identity, access
 * flags, a Languages list and a LanguagePair that exist only on the class. ModifiedDate is
 * serialized but hidden from COM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BridaVel.Services.TextBase.DataBroker.Contracts.Data;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("64B9B210-F2A8-4f66-8A8B-C21750CB6F96")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class TextBaseHeader : ITextBaseHeader
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TextBaseHeader()
		{
		}

		#region ITextBaseHeader Members

		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int BuildDate { get; set; }

		[DataMember]
		public int Access { get; set; }

		[DataMember]
		public bool ReadOnly { get; set; }

		[DataMember]
		public int FileCount { get; set; }

		[DataMember]
		public IList<Language> Languages { get; set; }

		[DataMember]
		public LanguagePair LanguagePair { get; set; }
		#endregion


		#region TM Specific methods
		public IEnumerator getLanguages()
		{
			// Returns null, not an empty enumerator, when Languages was never set, so callers must
			// test the result before iterating.
			return Languages == null ? null : Languages.GetEnumerator();
		}

		#endregion

		[DataMember, ComVisible(false)]
		public DateTime ModifiedDate { get; set; }
	};
};

/*
 * The sort direction and the sort key (name, frequency or word count) used by the paged lexicon
 * queries.
 */
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[DataContract]
	public enum SortOder
	{
		[EnumMember]
		Ascending = 0,
		[EnumMember]
		Descending = 1
	}

	[DataContract]
	public enum SortType
	{
		[EnumMember]
		Name = 0,
		[EnumMember]
		Frequency = 1,
		[EnumMember]
		NumberWords = 2
	}
}

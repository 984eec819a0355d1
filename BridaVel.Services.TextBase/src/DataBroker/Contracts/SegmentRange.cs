/*
 * A serializable run of words in a segment, giving its first word index, word count and text, plus
 * flags for bold, underline, italic and selection.
 */
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[DataContract]
	public class SegmentRange
	{
		[DataMember]
		public int StartWord { get; set; }

		[DataMember]
		public int WordCount { get; set; }

		[DataMember]
		public string Text { get; set; }

		[DataMember]
		public bool IsBold { get; set; }

		[DataMember]
		public bool IsUnderline { get; set; }

		[DataMember]
		public bool IsItalic { get; set; }

		[DataMember]
		public bool IsSelected { get; set; }
}

}

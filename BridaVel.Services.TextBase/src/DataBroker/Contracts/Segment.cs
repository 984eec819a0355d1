/*
 * A serializable segment record with start, length and word count. ToString joins all three into
 * one line.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	[Guid("C140B3F7-A478-4d58-A024-64788CC9C386")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class Segment : ISegment
	{
		#region ISegmentInfo Members

		[DataMember]
		public int Start { get; set; }

		[DataMember]
		public int Length { get; set; }

		[DataMember]
		public int WordCount { get; set; }
		#endregion

		#region object overrides
		/// <summary>
		/// For Start=10, Length=25 and WordCount=4 this returns "Start=10 Length=25 WordCount=4".
		/// </summary>
		public override string ToString()
		{
			return string.Format("Start={0} Length={1} WordCount={2}", Start, Length, WordCount);
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public Segment()
		{
		}
}
};

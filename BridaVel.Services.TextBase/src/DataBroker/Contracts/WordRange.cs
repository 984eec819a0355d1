using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
	/// <summary>
	/// Generic interface to 'word' ranges in a text  block, e.g. segment.
	/// There is no persistence functionality here.
	/// </summary>
	[Guid("B301F2DF-F0A0-463C-933C-5F414A4B4985")]
	internal interface IWordRange
	{
		int StartWord { get; set; }

		int WordCount { get; set; }
	}

	[Guid("076D3047-8DB0-4E76-8B7F-8418F6898208")]
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
	public class WordRange : IWordRange
	{
		#region IWordRange implementation

		[DataMember]
		public int StartWord { get; set; }
		
		[DataMember]
		public int WordCount { get; set; }

		#endregion

		#region own methods

		/// <summary>
		/// Inclusive last word: StartWord 5 with WordCount 3 gives 7. WordCount 0 gives StartWord -
		/// 1, so contains is false for every position.
		/// </summary>
		public int EndWord { get { return StartWord + WordCount - 1; } }
		public bool contains(int position) { return position >= StartWord && position <= EndWord; }
		/// <summary>
		/// True only for the word just past the end, e.g. 8 for the range 5..7.
		/// </summary>
		public bool consecutive(int position) { return position == EndWord + 1; }

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public WordRange()
		{
		}
	}
}

namespace BridaVel.SearchML
{
	/// <summary>
	/// Provides positional information that can be used by tag, formatting,
	/// or any other type that may impose restriction over a part of the text.
	/// </summary>
	public interface ISmlRange
	{
		/// <summary>
		/// Gets the beginning index of this instance.
		/// </summary>
		int Start { get; }

		/// <summary>
		/// Gets the inclusive ending index of this instance.
		/// </summary>
		int End { get; }

		/// <summary>
		/// Gets the length of this range.
		/// </summary>
		int Length { get; }
	}
}

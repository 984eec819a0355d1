namespace BridaVel.SearchML
{
	/// <summary>
	/// Represents the script type.
	/// </summary>
	public enum ScriptType
	{
		/// <summary>
		/// Normal text.
		/// </summary>
		None		= 0,

		/// <summary>
		/// Represents subscript text.
		/// </summary>
		Subscript	= 1,

		/// <summary>
		/// Represents superscript text.
		/// </summary>
		Superscript	= 2
	}
}

namespace BridaVel.SearchML
{
	/// <summary>
	/// States of an element
	/// </summary>
	public enum State
	{
		/// <summary>
		/// No value defined.
		/// </summary>
		None = 0,
		/// <summary>
		/// On state or in simpli terms value <see langword="true"/>.
		/// </summary>
		On	 = 1,
		/// <summary>
		/// Off state or in simpli terms value <see langword="false"/>.
		/// </summary>
		Off	 = 2
	}
}

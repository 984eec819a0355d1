using System;

namespace BridaVel.Services.TextBase.DataAccess {
	/// <summary>
	/// Dispose after use; callers of getFilterSession wrap the session in a using block.
	/// </summary>
	public interface ITextBaseFilterSession: IDisposable
	{
		bool checkFilter(string sql);	// returns 'true' if a given segment pair corresponds to this filter
	}
}

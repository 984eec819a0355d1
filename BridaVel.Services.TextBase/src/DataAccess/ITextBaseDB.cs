namespace BridaVel.Services.TextBase.DataAccess
{
	/// <summary>
	/// Represents the TextBase DB (access to TextBase-specific tables).
	/// </summary>
	public interface ITextBaseDB
	{
		/// <summary>
		/// Returns filter session. The class implementation is thread-safe.
		/// The caller must call "using" (in C#) to properly dispose the session afterwards.
		/// </summary>
		ITextBaseFilterSession getFilterSession();

		/// <summary>
		/// Gets document StringUDFValue value
		/// </summary>
		/// <param name="textBaseId">TextBase Id</param>
		/// <param name="docId">Document Id</param>
		/// <param name="langIso">Language ISO</param>
		/// <param name="udfDefinitionId">UDF Definition Id</param>
		string getDocStringUDFValue(int textBaseId, int docId, string langIso, int udfDefinitionId);
	}
}

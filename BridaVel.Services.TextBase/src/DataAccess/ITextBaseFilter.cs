/*
 * A filter with an id, a name and a penalty that builds SQL for one segment pair.
 */
namespace BridaVel.Services.TextBase.DataAccess {
	public interface ITextBaseFilter
	{
		int Id { get; }
		int Penalty { get; }
		string Name { get; }
		string getSQL(int textBaseId, int docId, string langIso, int segId, int alignId);
	}
}

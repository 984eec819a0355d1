/*
 * A collection of filters that adds lookup of a filter name by id and a count.
 */
using System.Collections.Generic;

namespace BridaVel.Services.TextBase.DataAccess {
	public interface ITextBaseFilterCollection: ICollection<ITextBaseFilter>
	{
		string getFilterName(int id);
		int getFilterCount();
	}
}

/*
 * A searched term with a Differences number, plus counts and non-generic enumerators for its hits
 * and translations; the enumerated items arrive as object.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
    [Guid("44F2453F-F35D-4a19-9335-DF80C2158CEC")]
    public interface IMatchedTerm
    {
        int getHitCount();

        IEnumerator getHits();

        int getTranslationCount();

        IEnumerator getTranslations();

        string Term
        {
            get;
            set;
        }

        int Differences
        {
            get;
            set;
        }
    }
}

/*
 * One translation with its text, a Percentage value and a non-generic enumerator of hits, whose
 * items need a cast.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
    [Guid("8764E32D-3515-40df-A3FD-9BB5F9451B4D")]
    public interface IHitTranslation
    {
        string Translation
        {
            get;
            set;
        }

        double Percentage
        {
            get;
            set;
        }

        IEnumerator getHits();
    }
}

/*
 * Key-value get and set; the key type is contravariant, so a broader-keyed cache can stand in.
 */
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ICache<in TKey, TContent>
    {
        TContent Get(TKey key);

        void Set(TKey key, TContent value);
    }
}

/*
 * Items stored under string keys, with insert, removal by key, reading all, and clearing.
 */
using System.Collections.Generic;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IEncryptedDisk<T>
    {
        void ClearAll();
        void Insert(T o, string key);
        List<T> ReadAll();
        void Remove(string key);
    }
}

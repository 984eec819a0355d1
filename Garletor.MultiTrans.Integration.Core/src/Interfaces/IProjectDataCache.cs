/*
 * Caches project data that can be read by URI or by string key. Writes use a string key only, and
 * clearing is done per URI.
 */
using System;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IProjectDataCache
    {
        IProjectData Get(Uri key);
        IProjectData Get(string key);
        void Set(string key, IProjectData value);
        void Clear(Uri uri);
        void Dispose();
    }
}
